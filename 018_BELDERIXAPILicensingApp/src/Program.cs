/*
 * Starts the licensing app either as a WPF window or as a command-line tool, depending on whether
 * any arguments were passed. With no arguments, the console is hidden and MainWindow runs until it
 * closes. Otherwise the arguments are parsed into LicensingAppOptions, the options write proxy
 * settings through the singleton storage's save method, and the stored settings are read back and
 * printed. Both the save and the printout go through the same ProxySettingsStorageSingleton
 * instance.
 */
using CommandLine;

using BELDERIX.API.Licensing.Net.Proxy.Models;
using BELDERIX.API.Licensing.Net.Proxy.Storage;
using BELDERIX.API.LicensingApp.Options;
using BELDERIX.API.LicensingApp.Properties;
using BELDERIX.API.LicensingApp.Views;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;

using Application = System.Windows.Application;

namespace BELDERIX.API.LicensingApp
{
    /// <summary>
    /// Stellt die Programmklasse der BELDERIX.API.LicensingApp dar.
    /// </summary>
    internal class Program
    {
        // wpf windows application console window hide and show methods
        private const int SwHide = 0;

        private const int SwShow = 5;

        /// <summary>
        /// Used by ShowConsoleWindow to create a console when the process has none.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool AllocConsole();

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetConsoleWindow();

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Der Einstiegspunkt der Anwendung.
        /// </summary>
        /// <param name="args">Die Kommandozeilenparameter.</param>
        [STAThread]
        private static void Main(string[] args)
        {
            // A null or empty argument array selects the window, so any argument at all selects
            // the command line.
            if (IsGuiMode(args))
            {
                RunWindow();
            }
            else
            {
                
                // Copied into a list so the first entry can be replaced without changing args.
                List<string> arguments = new(args);

                // args is non-empty here, so this reads the first argument lower-cased; "Help" or
                // "/?" match the same way as "help".
                string firstArgument = (args.FirstOrDefault() ?? string.Empty).ToLowerInvariant();
                if (firstArgument == "help" || firstArgument == "?" || firstArgument == "/?")
                {
                    // Maps the help aliases onto the parser's built-in --help, which prints usage
                    // instead of running RunCommandLine.
                    arguments[0] = "--help";
                }

                // RunCommandLine is called only when parsing succeeds; help requests and invalid
                // arguments are reported by the default parser.
                _ = Parser.Default.ParseArguments<LicensingAppOptions>(arguments).WithParsed(RunCommandLine);
            }
        }

        /// <summary>
        /// Kept apart from Main, so the command-line path runs without loading the window libraries.
        /// </summary>
        private static void RunWindow()
        {
            HideConsoleWindow();
            // Must run before any Windows Forms control is created, or Windows Forms throws.
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(defaultValue: true);
            Application app = new();

            // Blocks until the main window closes and the WPF application shuts down.
            app.Run(new MainWindow());
        }

        /// <summary>
        /// Führt die Kommandozeilenparameter aus.
        /// </summary>
        /// <param name="commandLineOptions">Contains the options.</param>
        private static void RunCommandLine(LicensingAppOptions commandLineOptions)
        {
            ProxySettingsStorageSingleton proxySettingsStorage = ProxySettingsStorageSingleton.GetInstance();
            // Passes the storage's save method as a delegate, so the options decide which settings
            // get stored.
            commandLineOptions.WriteProxySettings(proxySettingsStorage.SaveProxySettings);

            // Reads the settings back from storage, so the printout shows what was saved, not the
            // raw arguments.
            WriteProxySettingsInformation();

            Environment.ExitCode = 0;
            WaitForDeveloper();
        }

        /// <summary>
        /// Schreibt die aktuellen Informationen in die Standardausgabe.
        /// </summary>
        private static void WriteProxySettingsInformation()
        {
            ProxySettings proxySettingsData = ProxySettingsStorageSingleton.GetInstance().ReadProxySettings();

            if (!proxySettingsData.ProxyEnabled)
            {
                Console.WriteLine(Resources.ProxyDisabledMessage);
            }
            else
            {
                Console.WriteLine(Resources.ProxyEnabledMessage);
                Console.WriteLine(Resources.ProxyModuleInformation, proxySettingsData.ProxyModuleName);
                Console.WriteLine(Resources.ProxyUri, proxySettingsData.ProxyUri);
                Console.WriteLine(Resources.ProxyUsername, proxySettingsData.ProxyUserName);
                // The password is replaced by a fixed mask and never read from the settings.
                Console.WriteLine(Resources.ProxyPassword, "*************");
                Console.WriteLine(Resources.ProxyCredentialsServer, proxySettingsData.ProxyCredentialsDomain);
            }
        }

        private static bool IsGuiMode(string[] args)
        {
            return args == null || args.Length == 0;  // No arguments → GUI Mode
        }

        public static void ShowConsoleWindow()
        {
            IntPtr handle = GetConsoleWindow();
            // A zero handle means the process has no console, so a new one is allocated instead of
            // showing one.
            if (handle == IntPtr.Zero)
            {
                AllocConsole();
            }
            else
            {
                ShowWindow(handle, SwShow);
            }
        }

        /// <summary>
        /// Wartet, sofern das Programm im Debug-Modus läuft.
        /// </summary>
        private static void WaitForDeveloper()
        {
            // Pauses only under a debugger, keeping the console output visible before the process
            // ends.
            if (Debugger.IsAttached)
            {
                Console.WriteLine("Press <RETURN> to end appliation...");
                _ = Console.ReadLine();
            }
        }

        public static void HideConsoleWindow()
        {
            IntPtr handle = GetConsoleWindow();
            _ = ShowWindow(handle, SwHide);
        }
    }
}
