/*
 * Tests of the licensing library: activation posted to a local HTTP server, proxy settings kept in
 * the registry, the network settings dialog, and the licensee dialog opened through
 * LicenseManager. The client finds the server only through the "Uri" setting, which each
 * activation test writes first. The constructor and Dispose both delete the two registry keys, so
 * each test starts without settings or a licensee. Modal dialogs are driven from inside their own
 * message loop, either through the Shown event or through the polling timer that Answer sets up
 * before the dialog is shown.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using BELDERIX.IM.CH.Licensing.Net;
using BELDERIX.IM.CH.Licensing.Windows;
using Belderix.Host;
using Microsoft.Win32;
using Xunit;

namespace BELDERIX.IM.CH.Licensing.Tests
{
    /// <summary>
    /// The service settings and the licensee live in the current user's registry; each test starts
    /// and ends without them.
    /// </summary>
    public sealed class LicensingTests : IDisposable
    {
        /// <summary>
        /// Cleaning up first as well means keys left behind by an earlier, interrupted run cannot
        /// affect this test.
        /// </summary>
        public LicensingTests() => Dispose();

        public void Dispose()
        {
            // With throwOnMissingSubKey set to false, a missing key is ignored, as on the
            // constructor's first call.
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Belderix\LicenseService", false);
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Belderix\Licensee", false);
        }

        /// <summary>
        /// Each call gives a new license, so an activation cannot change another test's object. Its
        /// licensee is what activation posts as userData.
        /// </summary>
        private static License NewLicense() => new License
        {
            ProductIdentifier = "BELDERIX.IM.CH.LicensingApp",
            ProductVersion = "1.0.0",
            Licensee = new Licensee { CompanyName = "Muster AG", UserEmailAddress = "info@muster.example" }
        };

        /// <summary>Answers the form of type T as soon as the modal loop shows it.</summary>
        private static void Answer<T>(Action<T> answer) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread's message loop, so the ticks only run
            // while a modal loop pumps messages. Answer must therefore be called before the call
            // that shows the form.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // Only a visible form of type T counts; until one appears, the tick returns and
                // polling goes on every 50 ms.
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                // The timer is stopped before answer runs, so the answer is given once even if
                // answer itself pumps messages.
                timer.Stop();
                answer(form);
            };
            timer.Start();
        }

        [Fact]
        public void ActivationPostsTheLicenseAndTheServiceRefusalComesBackTranslated()
        {
            using (var server = new LicenseServerStandIn())
            {
                // The setting goes to the registry key that Dispose removes, and it points the
                // client at this server.
                LicenseServiceSettings.WriteSetting("Uri", server.ActivationUri);
                var license = NewLicense();

                var result = new LicenseServerClient().Activate(license);

                // The server's refusal comes back as exactly one error that is recognised as an
                // invalid-customer error and carries translated text.
                var error = Assert.Single(result.LicenseErrors);
                Assert.True(error.IsInvalidCustomerError());
                Assert.StartsWith("ZALDETRO.IM.SPATIALMAPPING is not compatible with your company", error.ToString());
                // A refused activation leaves the license without an activation date.
                Assert.Null(license.ActivationDate);
                // The server records each posted form. Its userData field is a JSON array whose
                // first object starts with the licensee's fields.
                var form = Assert.Single(server.ReceivedForms);
                Assert.Equal("YOUR_API_KEY", form["apiKey"]);
                Assert.StartsWith("[{\"CompanyName\":\"Muster AG\",\"UserEmailAddress\":\"info@muster.example\"", form["userData"]);
            }
        }

        [Fact]
        public void ActivationWithoutAReachableServiceGivesOneGeneralServiceError()
        {
            string closedUri;
            // The server is disposed before its address is used, so the request finds no listener.
            // It fails with a WebException, which is reported as one general service error
            // carrying that exception as ErrorData.
            using (var server = new LicenseServerStandIn())
            {
                closedUri = server.ActivationUri;
            }
            LicenseServiceSettings.WriteSetting("Uri", closedUri);

            var result = new LicenseServerClient().Activate(NewLicense());

            var error = Assert.Single(result.LicenseErrors);
            Assert.Equal("NORLAVAN20002_GeneralServiceError", error.ErrorKey);
            Assert.IsType<WebException>(error.ErrorData);
        }

        [Fact]
        public void ProxySettingsAreSavedWithTheirPasswordEncryptedAndCanBeCleared()
        {
            var settings = LicenseServiceSettings.Create();
            settings.ProxyEnabled = true;
            settings.ProxyUri = "http://127.0.0.1:3128";
            settings.ProxyPassword = "geheim";
            // Only SaveProxySettings writes to the registry; the assignments above change the
            // object alone.
            settings.SaveProxySettings();

            using (var key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Belderix\LicenseService"))
            {
                // The raw registry value differs from the password, yet a newly created settings
                // object reads it back in plain text.
                Assert.NotEqual("geheim", key.GetValue("ProxyPassword"));
            }
            var read = LicenseServiceSettings.Create();
            Assert.True(read.ProxyEnabled);
            Assert.Equal("http://127.0.0.1:3128", read.ProxyUri);
            Assert.Equal("geheim", read.ProxyPassword);

            // DeletePassword clears only the password, which reads back as an empty string. Delete
            // then removes the rest, so ProxyEnabled reads false again.
            read.DeletePassword();
            Assert.Equal("", LicenseServiceSettings.Create().ProxyPassword);
            read.Delete();
            Assert.False(LicenseServiceSettings.Create().ProxyEnabled);
        }

        [Fact]
        public void NetworkSettingsDialogSavesTheProxyWithItsPortAndTheDefaultProxyModule()
        {
            var dialog = new ChangeNetworkSettingsDialog();
            // Shown fires inside ShowDialog once the form is visible, so the controls are filled
            // and Save is clicked from within the modal loop.
            dialog.Shown += (sender, e) =>
            {
                ((CheckBox)dialog.Controls["ProxyEnabledCheckBox"]).Checked = true;
                dialog.Controls["ProxyNameTextBox"].Text = "http://127.0.0.1";
                dialog.Controls["PortNumericDropDown"].Text = "3128";
                dialog.Controls["UserTextBox"].Text = "hans";
                ((Button)dialog.Controls["SaveButton"]).PerformClick();
            };

            Assert.Equal(DialogResult.OK, dialog.ShowDialog());

            var settings = LicenseServiceSettings.Create();
            Assert.True(settings.ProxyEnabled);
            Assert.Equal("http://127.0.0.1:3128", settings.ProxyUri);
            Assert.Equal("hans", settings.ProxyUserName);
            // No module is chosen in the dialog, so the assembly-qualified name of the default
            // proxy module is saved.
            Assert.Equal("BELDERIX.IM.CH.Licensing.Net.BasicLicenseProxy, BELDERIX.IM.CH.Licensing", settings.ProxyModuleName);
        }

        [Fact]
        public void EditingTheLicenseeStoresItAndSetsItOnTheLicense()
        {
            var license = NewLicense();
            // With the keys deleted, storage holds no licensee, and ReadLicensee gives null, as
            // the last test asserts.
            license.Licensee = new LicenseLocalStorage().ReadLicensee();
            // This must be registered before UpdateLicensee shows the dialog modally.
            Answer<LicenseeInformationDialog>(dialog =>
            {
                dialog.Controls["CompanyNameTextBox"].Text = "Beispiel GmbH";
                dialog.Controls["LicenseeEmailTextBox"].Text = "admin@beispiel.example";
                ((Button)dialog.Controls["OkButton"]).PerformClick();
            });

            var result = LicenseManager.CreateDefaultWriteOnlyLicensee(Properties.Resources.genModuleName).UpdateLicensee(license);

            Assert.Equal("Beispiel GmbH", result.Licensee.CompanyName);
            // The entered licensee comes back with MachineIdentifierHash "INIT", and the stored
            // copy passes IsValid.
            Assert.Equal("INIT", result.Licensee.MachineIdentifierHash);
            var stored = new LicenseLocalStorage().ReadLicensee();
            Assert.Equal("admin@beispiel.example", stored.UserEmailAddress);
            Assert.True(stored.IsValid());
        }

        [Fact]
        public void LicenseeDialogKeepsOkOffForAnInvalidEmailAndCancelChangesNothing()
        {
            var license = NewLicense();
            // It starts as true, so the assertion can only pass if the dialog itself reported OK
            // as disabled.
            var okEnabled = true;
            Answer<LicenseeInformationDialog>(dialog =>
            {
                dialog.Controls["LicenseeEmailTextBox"].Text = "no address";
                // The state is captured while the invalid address is entered, before Cancel closes
                // the dialog.
                okEnabled = dialog.Controls["OkButton"].Enabled;
                ((Button)dialog.Controls["CancellationButton"]).PerformClick();
            });

            var result = LicenseManager.CreateDefaultWriteOnlyLicensee(Properties.Resources.genModuleName).UpdateLicensee(license);

            Assert.False(okEnabled);
            // After Cancel, the result keeps the license's original licensee and nothing is
            // written to storage.
            Assert.Equal("info@muster.example", result.Licensee.UserEmailAddress);
            Assert.Null(new LicenseLocalStorage().ReadLicensee());
        }
    }
}
