/*
 * Backs the main window with the licensee read from registry storage, plus the user, domain,
 * machine name, stored machine id and file version. EditLicenseeInformation passes the stored
 * licensee to a license manager and shows the licensee it returns. TestWebClient sends an
 * activation request built from fixed test values to the license server and prepends the outcome
 * to a message log. The licensee and message properties raise PropertyChanged on every set so
 * bindings refresh. The System and Version properties are set once during construction, without
 * notification.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using BELDERIX.API.Licensing;
using BELDERIX.API.Licensing.Registry;
using BELDERIX.API.LicensingApp.Properties;
using System;
using BELDERIX.API.Licensing.Net;
using System.Windows;
using BELDERIX.API.Licensing.Enums;
using License = BELDERIX.API.Licensing.License;
using LicenseManager = BELDERIX.API.Licensing.LicenseManager;

namespace BELDERIX.API.LicensingApp
{
    public sealed class MainViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Starts empty rather than null because AddMessage concatenates onto it.
        /// </summary>
        private string testWebClientMessage = string.Empty;
        /// <summary>
        /// Created in the constructor and read only by Init; EditLicenseeInformation uses a new
        /// LicenseRegistryStorage instead.
        /// </summary>
        private ILicenseLocalStorage licenseLocalStorage;
        private string companyName;
        private string emailAddress;
        private string supportId;

        /// <summary>
        /// These raise no PropertyChanged, so they are set in Init from the constructor, before the
        /// window takes the view model as its data context.
        /// </summary>
        public string SystemUser { get; set; }
        public string SystemDomain { get; set; }
        public string SystemComputerName { get; set; }
        public string SystemComputerId { get; set; }
        public string Version { get; set; }

        public string CompanyName
        {
            get { return this.companyName; }
            set
            {
                this.companyName = value;
                OnPropertyChanged("CompanyName");
            }
        }

        public string EmailAddress
        {
            get { return this.emailAddress; }
            set
            {
                this.emailAddress = value;
                OnPropertyChanged("EmailAddress");
            }
        }

        public string SupportId
        {
            get { return this.supportId; }
            set
            {
                this.supportId = value;
                OnPropertyChanged("SupportId");
            }
        }

        public string TestWebClientMessage
        {
            get { return this.testWebClientMessage; }
            set
            {
                this.testWebClientMessage = value;
                OnPropertyChanged("TestWebClientMessage");
            }
        }

        /// <summary>
        /// The constructor reads storage synchronously, and no exception is caught here, so a
        /// failed read makes creating the view model fail.
        /// </summary>
        public MainViewModel()
        {
            this.licenseLocalStorage = new LicenseRegistryStorage();
            Init();
        }

        private void Init()
        {
            var licensee = this.licenseLocalStorage.ReadLicensee();
            this.UpdateLicensee(licensee);

            this.SystemUser = Environment.UserName;
            this.SystemDomain = Environment.UserDomainName;
            this.SystemComputerName = Environment.MachineName;
            // Shows the hash held in the stored licensee; nothing is recomputed here.
            this.SystemComputerId = licensee.MachineIdentifierHash;
            var assemblyFileVersion = FileVersionInfo.GetVersionInfo(this.GetType().Assembly.Location);
            this.Version = $"Version: {assemblyFileVersion.FileMajorPart}.{assemblyFileVersion.FileMinorPart}";
        }

        private void UpdateLicensee(Licensee licensee)
        {
            this.EmailAddress = licensee.UserEmailAddress;
            this.CompanyName = licensee.CompanyName;
            this.SupportId = licensee.SupportId;
        }

        public void EditLicenseeInformation()
        {
            try
            {
                var licenseManager = LicenseManager.CreateDefault(Resources.genModuleName);
                var license = new License
                {
                    ProductIdentifier = "BELDERIX.API.LicensingApp",
                    ProductVersion = "1.0.0"
                };

                // Starts from the persisted licensee, not from the view's fields, so edits are
                // based on what storage holds.
                license.Licensee = new LicenseRegistryStorage().ReadLicensee();

                var licenseNew = licenseManager.UpdateLicensee(license, true);
                // Only a successful call updates the fields. On any exception they keep their old
                // values, and the full exception text appears in an error message box.
                this.UpdateLicensee(licenseNew.Licensee);
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format(Resources.ErrorSavingLicensee, ex), Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public void TestWebClient()
        {
            var licenseServerClient = new LicenseServerClient();

            // The licensee below uses fixed test values, and only the email comes from the view,
            // with a placeholder when it is empty. The stored licensee is neither read nor
            // changed.
            var license = new License
            {
                ProductIdentifier = "BELDERIX ConnectionTest",
                ProductVersion = FileVersionInfo.GetVersionInfo(this.GetType().Assembly.Location).FileVersion
            };

            license.Licensee = new Licensee
            {
                CompanyName = "BELDERIX_LicensingApp_Connection_Test",
                MachineIdentifierHash = "1234567",
                SupportId = "1234567",
                UserEmailAddress = string.IsNullOrEmpty(this.EmailAddress) ? "unknown@user.example" : this.EmailAddress
            };

            var result = licenseServerClient.Activate(license);

            // Success is judged by the first message alone: a UserLicenseCreated key logs success,
            // and any other first key logs every message's ErrorData joined by CRLF. With no
            // messages, nothing is logged.
            if (result.HasLicenseMessages())
            {
                if (result.LicenseMessages.First().Key == LicenseMessages.UserLicenseCreated.ToString())
                {
                    this.AddMessage(Resources.ConnectionTestSuccessful);
                }
                else
                {
                    var errorMessageAggregated = string.Join("\r\n", result.LicenseMessages.Select(error => error.ErrorData));
                    this.AddMessage(errorMessageAggregated);
                }
            }
        }

        /// <summary>
        /// Prepends the time, the message and a separator line, so the newest entry appears first.
        /// Earlier entries are never trimmed.
        /// </summary>
        private void AddMessage(string message)
        {
            this.TestWebClientMessage = DateTime.Now.ToLongTimeString() + ": " + message + Environment.NewLine +
                                        "-------------------------------------------------------------" + Environment.NewLine +
                                        this.TestWebClientMessage;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null-conditional call makes setting properties harmless before any binding
        /// subscribes.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
