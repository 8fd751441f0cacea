/*
 * Shows the licence message windows of one product, built on the inherited login interactions.
 * Each public Show method picks a view mode and a button set, then goes through ShowMessage into
 * the long ShowWindow overload. That overload builds an InformationViewModel and passes it to the
 * inherited ShowView. The caller's ErrorActionMessageType is fixed in the constructor and decides
 * both the buttons of error messages (GetErrorButtons) and the cancel button of the base login
 * (GetCancelButton). The retry variants return the answer of the view and pass on a retry counter,
 * which the view model uses to stop offering a retry.
 */
using BELDERIX.API.Licensing.Authentication.UI;
using BELDERIX.API.Licensing.Enums;
using BELDERIX.API.Licensing.Properties;
using BELDERIX.API.Licensing.ViewModels;
using BELDERIX.API.Licensing.Views;
using BELDERIX.API.Licensing.Views.Enums;

namespace BELDERIX.API.Licensing
{
    /// <summary>
    ///     Shows the licence messages and the login of one product. The button that ends an error
    ///     message follows the <see cref="ErrorActionMessageType" /> of the caller.
    /// </summary>
    public class LicenseInteractionsUI : AuthenticationInteractions, ILicenseInteractions
    {
        private readonly string translatedProductName;
        /// <summary>
        /// Read only by GetErrorButtons, so every error message of this instance ends with the same
        /// kind of button.
        /// </summary>
        private readonly ErrorActionMessageType errorActionMessageType;

        /// <summary>
        /// GetCancelButton is static because it runs inside the base constructor call, before any
        /// field of this instance is set.
        /// </summary>
        public LicenseInteractionsUI(string translatedProductName, ErrorActionMessageType errorActionMessageType)
            : base(GetCancelButton(errorActionMessageType))
        {
            this.translatedProductName = translatedProductName;
            this.errorActionMessageType = errorActionMessageType;
        }

        public void ShowSuccessSelfClose(LicenseMessage licenseMessage, LicenseType licenseType)
        {
            // No buttons and counter 0: InformationViewModel gives this mode a SelfCloseSeconds of
            // 5, so the window closes by itself.
            this.ShowMessage(licenseMessage, licenseType, InformationViewMode.SuccessSelfClose, MessageButtons.None, 0);
        }

        public void ShowInfo(LicenseMessage licenseMessage, LicenseType licenseType)
        {
            this.ShowMessage(licenseMessage, licenseType, InformationViewMode.Info, MessageButtons.Ok, 0);
        }

        public void ShowWarning(LicenseMessage licenseMessage, LicenseType licenseType)
        {
            this.ShowMessage(licenseMessage, licenseType, InformationViewMode.Warning, MessageButtons.Ok, 0);
        }

        /// <returns>True if the user chose to retry.</returns>
        public bool ShowWarningRetry(LicenseMessage licenseMessage, LicenseType licenseType, int retryCounter)
        {
            return this.ShowMessage(licenseMessage, licenseType, InformationViewMode.Warning, MessageButtons.RetryOk, retryCounter);
        }

        public void ShowError(LicenseMessage licenseMessage, LicenseType licenseType)
        {
            // The result is ignored here; the button comes from the action type, e.g.
            // QuitApplication gives Quit.
            this.ShowMessage(licenseMessage, licenseType, InformationViewMode.Error, this.GetErrorButtons(false), 0);
        }

        /// <returns>True if the user chose to retry.</returns>
        public bool ShowErrorRetry(LicenseMessage licenseMessage, LicenseType licenseType, int retryCounter)
        {
            // The counter is forwarded; once it reaches InformationViewModel.MAXRETRIES (3),
            // RetryQuit becomes plain Quit and no retry button appears.
            return this.ShowMessage(licenseMessage, licenseType, InformationViewMode.Error, this.GetErrorButtons(true), retryCounter);
        }

        public bool ShowWindow(string summary, string message, int? errorCode, LicenseType licenseType, InformationViewMode viewType, MessageButtons messageButtons, int retryCounter = 0, bool showSettingsButton = false, bool showLicenseType = true)
        {
            // The short overload fills the title with the activation title resource and the
            // subtitle with the product name given to the constructor.
            return this.ShowWindow(Resources.ProductActivationTitle, this.translatedProductName, summary, message, errorCode, licenseType, viewType, messageButtons, retryCounter, showSettingsButton, showLicenseType);
        }

        public bool ShowWindow(string title, string subtitle, string summary, string message, int? errorCode, LicenseType licenseType, InformationViewMode viewType, MessageButtons confirmationButtonType, int retryCounter = 0, bool showSettingsButton = false, bool showLicenseType = true)
        {
            var informationViewModel = new InformationViewModel(title, subtitle, summary, message, errorCode, licenseType, viewType, confirmationButtonType, retryCounter, showSettingsButton, showLicenseType);
            // ShowView gets the self-close seconds, a setter that stores its callback in the view
            // model's SuccessAndCloseCallBack, and a factory for the view; its bool is returned
            // unchanged.
            return this.ShowView(title, informationViewModel.SelfCloseSeconds, callBack => informationViewModel.SuccessAndCloseCallBack = callBack, () => new InformationView(informationViewModel));
        }

        private bool ShowMessage(LicenseMessage licenseMessage, LicenseType licenseType, InformationViewMode viewType, MessageButtons messageButtons, int retryCounter)
        {
            // The message's Summary, Text and Code are read directly, so licenseMessage must not
            // be null; ShowSettingsButton is inherited.
            return this.ShowWindow(licenseMessage.Summary, licenseMessage.Text, licenseMessage.Code, licenseType, viewType, messageButtons, retryCounter, this.ShowSettingsButton);
        }

        private MessageButtons GetErrorButtons(bool retry)
        {
            switch (this.errorActionMessageType)
            {
                case ErrorActionMessageType.CancelAction:
                    return retry ? MessageButtons.RetryCancel : MessageButtons.Cancel;
                case ErrorActionMessageType.DisableFunction:
                    return retry ? MessageButtons.RetryDisable : MessageButtons.Disable;
                case ErrorActionMessageType.QuitApplication:
                    return retry ? MessageButtons.RetryQuit : MessageButtons.Quit;
                // Any action type not listed above falls back to Ok or RetryOk.
                default:
                    return retry ? MessageButtons.RetryOk : MessageButtons.Ok;
            }
        }

        /// <summary>
        /// DisableFunction gives Disable and QuitApplication gives Quit; CancelAction and any other
        /// value give Cancel.
        /// </summary>
        private static CancelButton GetCancelButton(ErrorActionMessageType errorActionMessageType)
        {
            switch (errorActionMessageType)
            {
                case ErrorActionMessageType.DisableFunction:
                    return CancelButton.Disable;
                case ErrorActionMessageType.QuitApplication:
                    return CancelButton.Quit;
                default:
                    return CancelButton.Cancel;
            }
        }
    }
}
