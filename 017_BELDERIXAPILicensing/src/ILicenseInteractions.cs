/*
 * Callbacks through which licensing code shows license messages and windows to the user, with
 * every call carrying the LicenseType involved.
 */
using BELDERIX.API.Licensing.Enums;
using BELDERIX.API.Licensing.Messages;
using BELDERIX.API.Licensing.Views.Enums;

namespace BELDERIX.API.Licensing
{
    public interface ILicenseInteractions
    {
        void ShowSuccessSelfClose(LicenseMessage licenseMessage, LicenseType licenseType);
        void ShowInfo(LicenseMessage licenseMessage, LicenseType licenseType);
        void ShowWarning(LicenseMessage licenseMessage, LicenseType licenseType);
        /// <summary>
        /// The Retry variants take the current retry count and return a bool for the caller to
        /// branch on.
        /// </summary>
        bool ShowWarningRetry(LicenseMessage licenseMessage, LicenseType licenseType, int retryCounter);
        void ShowError(LicenseMessage licenseMessage, LicenseType licenseType);
        bool ShowErrorRetry(LicenseMessage licenseMessage, LicenseType licenseType, int retryCounter);
        /// <summary>
        /// The optional arguments default to a retry count of 0, no settings button and the license
        /// type shown; errorCode may be null.
        /// </summary>
        bool ShowWindow(string summary, string message, int? errorCode, LicenseType licenseType, InformationViewMode viewType, MessageButtons messageButtons, int retryCounter = 0, bool showSettingsButton = false, bool showLicenseType = true);
        /// <summary>
        /// This overload also takes a title and subtitle, and its buttons parameter is named
        /// confirmationButtonType, so named arguments differ between the two overloads.
        /// </summary>
        bool ShowWindow(string title, string subtitle, string summary, string message, int? errorCode, LicenseType licenseType, InformationViewMode viewType, MessageButtons confirmationButtonType, int retryCounter = 0, bool showSettingsButton = false, bool showLicenseType = true);
        void CloseWindow();
    }
}
