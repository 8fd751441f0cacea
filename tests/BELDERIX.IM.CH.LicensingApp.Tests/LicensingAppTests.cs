/*
 * Runs the licensing application's entry point in-process with an argument list, capturing console
 * output and the exit code. The tests check that a valid command line saves the licensee and the
 * proxy settings, and that bad input ends with exit code 99. The registry keys are deleted before
 * and after each test.
 */
using System;
using System.IO;
using BELDERIX.IM.CH.Licensing;
using BELDERIX.IM.CH.Licensing.Net;
using Microsoft.Win32;
using Xunit;

namespace BELDERIX.IM.CH.LicensingApp.Tests
{
    /// <summary>
    /// Runs the program's Main with a command line. The settings and the licensee live in the
    /// current user's registry; each test starts and ends without them.
    /// </summary>
    public sealed class LicensingAppTests : IDisposable
    {
        public LicensingAppTests() => Dispose();

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Belderix\LicenseService", false);
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Belderix\Licensee", false);
        }

        /// <summary>
        /// ExitCode is preset to -1, so a Main that never sets it cannot pass as success. The
        /// finally block restores the console and resets ExitCode to 0, so the test process does
        /// not exit with the tested program's code.
        /// </summary>
        private static (int ExitCode, string Output) RunMain(params string[] args)
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                Environment.ExitCode = -1;
                // The entry point is invoked through reflection, with the argument array as its
                // single parameter.
                typeof(LicenseeUpdater).Assembly.EntryPoint.Invoke(null, new object[] { args });
                return (Environment.ExitCode, output.ToString());
            }
            finally
            {
                Console.SetOut(console);
                Environment.ExitCode = 0;
            }
        }

        [Fact]
        public void CommandLineSavesTheLicenseeAndTheGivenProxySettings()
        {
            // A proxy user stored beforehand is kept, since the command line gives none.
            LicenseServiceSettings.WriteSetting("ProxyUser", "hans");

            // "-o true" turns the proxy on, and "-i" gives its URI.
            var (exitCode, output) = RunMain("-c", "Muster AG", "-e", "info@muster.example", "-o", "true", "-i", "http://127.0.0.1:3128");

            Assert.Equal(0, exitCode);
            Assert.Contains("Licensee information was successfully saved", output);
            Assert.Contains("Proxy is used.", output);
            var licensee = new LicenseLocalStorage().ReadLicensee();
            Assert.Equal("Muster AG", licensee.CompanyName);
            Assert.Equal("info@muster.example", licensee.UserEmailAddress);
            var settings = LicenseServiceSettings.Create();
            Assert.True(settings.ProxyEnabled);
            Assert.Equal("http://127.0.0.1:3128", settings.ProxyUri);
            Assert.Equal("hans", settings.ProxyUserName);
        }

        [Fact]
        public void AnInvalidEmailWithNoStoredLicenseeShowsTheUsageAndStoresNothing()
        {
            var (exitCode, output) = RunMain("-c", "Muster AG", "-e", "no address");

            // Exit code 99 comes with the usage text, which lists --companyname.
            Assert.Equal(99, exitCode);
            Assert.Contains("--companyname", output);
            Assert.Null(new LicenseLocalStorage().ReadLicensee());
        }

        [Fact]
        public void AnUnknownOptionIsReportedAsInvalidParameters()
        {
            var (exitCode, output) = RunMain("--bogus");

            // An unknown option also gives 99, but with the invalid-parameters message instead of
            // the usage text.
            Assert.Equal(99, exitCode);
            Assert.Contains("Your licensing application is invalid", output);
        }
    }
}
