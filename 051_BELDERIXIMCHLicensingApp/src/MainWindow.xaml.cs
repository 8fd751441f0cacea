/*
 * Drives the main window. It shows the stored licensee at start-up and again after editing, or a
 * message when the licensee is missing or invalid. The edit button gives the stored licensee to a
 * license service from LicenseManager and displays the licensee it returns; any exception is shown
 * in a message box. The test button sends an activation with made-up data to the license server
 * and treats one specific error key as proof that the server answered.
 */
using BELDERIX.IM.CH.Licensing;
using BELDERIX.IM.CH.Licensing.Net;
using BELDERIX.IM.CH.Licensing.Properties;
using System;
using System.Linq;
using System.Windows;

namespace BELDERIX.IM.CH.LicensingApp
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		public MainWindow()
		{
			InitializeComponent();
			UpdateLicenseeInformationLabel(new LicenseLocalStorage().ReadLicensee());
		}

		private void CloseButton_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		private void EditLicenseeInformationButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// The service is built from the module name in the licensing resources; its
				// UpdateLicensee returns the license whose licensee is displayed next.
				var beldeRixLicenseService = LicenseManager.CreateDefaultWriteOnlyLicensee(BELDERIX.IM.CH.Licensing.Properties.Resources.genModuleName);
				var licenseToSave = beldeRixLicenseService.UpdateLicensee(new License { ProductIdentifier = "BELDERIX.IM.CH.LicensingApp", ProductVersion = "1.0.0", Licensee = new LicenseLocalStorage().ReadLicensee() });
				UpdateLicenseeInformationLabel(licenseToSave.Licensee);
			}
			catch (Exception exception)
			{
				// The whole exception, with its type and stack trace, is formatted into the error
				// text, not just its message.
				MessageBox.Show(string.Format(BELDERIX.IM.CH.Licensing.Properties.Resources.ErrorSavingLicensee, exception), BELDERIX.IM.CH.Licensing.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}

		private void UpdateLicenseeInformationLabel(Licensee licensee)
		{
			// A stored but incomplete licensee gets the same message as a missing one.
			if (licensee == null || licensee.IsValid() == false)
			{
				SavedLicenseeInformationLabel.Content = BELDERIX.IM.CH.Licensing.Properties.Resources.InvalidOrMissingLicenseeInformation;
			}
			else
			{
				SavedLicenseeInformationLabel.Content = string.Format(BELDERIX.IM.CH.Licensing.Properties.Resources.LicenseeInformationOverview, licensee.CompanyName, licensee.UserEmailAddress, licensee.SupportId);
			}
		}

        private void TestWebClientButton_Click(object sender, RoutedEventArgs e)
        {
            var webClient = new LicenseServerClient();

            var license = new License(); 
            license.Licensee = new Licensee() { CompanyName = "TestWebClientCompany", MachineIdentifierHash = "1234567", SupportId = "1234567", UserEmailAddress = "testwebclient@licensing-test.example" };
            license.ProductIdentifier = "TestWebClientCompany";
            license.ProductVersion = "17.1.0";

            var activateResult = webClient.Activate(license);
            // With no errors the method returns without showing any message.
            if (!activateResult.HasLicenseErrors())
            {
                return;
            }

            var firstError = activateResult.LicenseErrors.First();
            // The server rejecting the made-up customer shows the request reached it and was
            // processed, so this error counts as a successful connection test.
            if (firstError.ErrorKey == "NORLAVAN20005_InvalidCustomer")
            {
                MessageBox.Show(this, BELDERIX.IM.CH.Licensing.Properties.Resources.ConnectionTestSuccessful, BELDERIX.IM.CH.Licensing.Properties.Resources.ConnectionTestMessageboxTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // Any other error lists every error's data, one per line.
            var errorsString = string.Join("\r\n", activateResult.LicenseErrors.Select(error => error.ErrorData));
            MessageBox.Show(this, errorsString, BELDERIX.IM.CH.Licensing.Properties.Resources.ConnectionTestMessageboxTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
        }
    }
}
