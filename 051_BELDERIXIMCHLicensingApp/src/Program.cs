/*
 * Runs the window when started with no arguments and a console command otherwise. In console mode
 * the arguments are parsed into LicensingAppOptions. Proxy values that were given are saved first,
 * then the licensee update runs. When the updater returns a licensee, the old and new values and
 * the stored proxy settings are printed with exit code 0. Otherwise a parameter error or the usage
 * text is printed with exit code 99. Under a debugger the process waits for Enter before ending.
 */
using System;
using BELDERIX.IM.CH.Licensing;
using CommandLine;
using BELDERIX.IM.CH.Licensing.Properties;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using BELDERIX.IM.CH.Licensing.Net;

namespace BELDERIX.IM.CH.LicensingApp
{
	internal class Program
	{
		[DllImport("kernel32.dll", SetLastError = true)]
		static extern bool AllocConsole();

		[DllImport("kernel32.dll")]
		static extern IntPtr GetConsoleWindow();

		[DllImport("user32.dll")]
		static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

		/// <summary>
		/// Win32 ShowWindow commands: 0 hides the window and 5 shows it at its current size and
		/// position.
		/// </summary>
		const int SW_HIDE = 0;
		const int SW_SHOW = 5;

		/// <summary>
		/// WPF needs its UI thread in a single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			if (IsGuiMode(args))
			{
				RunWindow();
			}
			else
			{
				var modifiedArgs = new List<string>(args);
				// Lets help, ? and /? in any letter case act as --help. Index 0 exists here
				// because a matching first argument means the list is not empty.
				var firstArg = (args.FirstOrDefault() ?? string.Empty).ToLowerInvariant();
				if (firstArg == "help" || firstArg == "?" || firstArg == "/?")
				{
					modifiedArgs[0] = "--help";
				}

				// Stays true unless the updater returns a licensee, so parse failures and
				// unsuccessful updates both reach the usage branch.
				var showUsage = true;

				var licensingAppOptions = new LicensingAppOptions();
				var parserResult = CommandLine.Parser.Default.ParseArguments<LicensingAppOptions>(modifiedArgs);
				if (parserResult is Parsed<LicensingAppOptions> parsed)
				{
					licensingAppOptions = parsed.Value;

					// Proxy values are stored before the update runs and stay stored even if the
					// licensee update does not succeed.
					licensingAppOptions.WriteProxySettings(LicenseServiceSettings.WriteSetting);

					var result = new LicenseeUpdater().UpdateLicensee(licensingAppOptions);
					// After is null only when nothing was stored before and nothing was read back.
					if (result?.AfterUpdateLicensee != null)
					{
						showUsage = false;

						Console.WriteLine(Resources.LicenseeSuccessfullySavedInformation);
						Console.WriteLine(Resources.CompanyNameOld, result.BeforeUpdateLicensee?.CompanyName);
						Console.WriteLine(Resources.CompanyNameNew, result.AfterUpdateLicensee?.CompanyName);
						Console.WriteLine(Resources.EmailOld, result.BeforeUpdateLicensee?.UserEmailAddress);
						Console.WriteLine(Resources.EmailNew, result.AfterUpdateLicensee?.UserEmailAddress);
						Console.WriteLine(Resources.SupportId, result.AfterUpdateLicensee?.SupportId);
						Console.WriteLine(Resources.MachineId, result.AfterUpdateLicensee?.MachineIdentifierHash);

						WriteProxySettingsInformation();

						Environment.ExitCode = 0;
					}
				}

				if (showUsage)
				{
					// Errors that don't stop processing mean bad parameters. Stopping ones, such
					// as a help request, fall through to the usage text, as does a parsed result
					// whose update failed, since the cast then gives null.
					if ((parserResult as NotParsed<LicensingAppOptions>)?.Errors.Any(error => !error.StopsProcessing) == true)
					{
						Console.WriteLine(Resources.InvalidLicensingAppParameters);
					}
					else
					{
						Console.WriteLine(licensingAppOptions.GetUsage(parserResult));
					}

					Environment.ExitCode = 99;
				}
			}

			WaitForDeveloper();
		}

		/// <summary>
		/// Kept apart from Main, so the console path runs without loading the window libraries.
		/// </summary>
		private static void RunWindow()
		{
			HideConsoleWindow();

			System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(true);
			var window = new System.Windows.Application();

			window.Run(new MainWindow());
		}

		private static void WriteProxySettingsInformation()
		{
			var settings = LicenseServiceSettings.Create();
			if (settings.ProxyEnabled == false)
			{
				Console.WriteLine(Resources.ProxyDisabledMessage);
			}
			else
			{
				Console.WriteLine(Resources.ProxyEnabledMessage);
				Console.WriteLine(Resources.ProxyModuleInformation, settings.ProxyModuleName);
				Console.WriteLine(Resources.ProxyUri, settings.ProxyUri);
				Console.WriteLine(Resources.ProxyUsername, settings.ProxyUserName);
				// Only whether a password is set is printed, never the password itself.
				Console.WriteLine(Resources.ProxyPassword, settings.ProxyPassword == null ? null : "********");
                Console.WriteLine(Resources.ProxyCredentialsServer, settings.ProxyCredentialsDomain);
            }
		}

		static bool IsGuiMode(string[] args)
		{
			// Any argument at all selects the console path.
			return args== null || args.Length ==0;
		}

		public static void ShowConsoleWindow()
		{
			var handle = GetConsoleWindow();

			if (handle == IntPtr.Zero)
			{
				AllocConsole();
			}
			else
			{
				ShowWindow(handle, SW_SHOW);
			}
		}

		private static void WaitForDeveloper()
		{
			// Waits only under a debugger, so the output stays readable before the process ends.
			if (Debugger.IsAttached)
			{
				Console.WriteLine("Press <RETURN> to end appliation...");
				Console.ReadLine();
			}
		}

		public static void HideConsoleWindow()
		{
			ShowWindow(GetConsoleWindow(), SW_HIDE);
		}
	}
}
