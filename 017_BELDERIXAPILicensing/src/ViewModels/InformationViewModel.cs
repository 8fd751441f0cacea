using BELDERIX.API.Licensing.Enums;
using BELDERIX.API.Licensing.Properties;
using BELDERIX.API.Licensing.Views.Enums;
using System;

namespace BELDERIX.API.Licensing.ViewModels
{
    /// <summary>
    /// Texts and buttons of one licence message in the information view. The left button answers
    /// true (retry or confirm), the right one false.
    /// </summary>
    public sealed class InformationViewModel
    {
        /// <summary>
        /// Retry is offered this many times; after that only the other button remains.
        /// </summary>
        internal const int MAXRETRIES = 3;

        /// <summary>
        /// A self-closing message closes after this many seconds.
        /// </summary>
        internal const int SELFCLOSESECONDS = 5;

        public Action<bool> SuccessAndCloseCallBack;

        public InformationViewModel(string title, string subtitle, string summary, string message, int? errorCode, LicenseType licenseType, InformationViewMode viewMode, MessageButtons messageButtons, int retryCounter, bool showSettingsButton, bool showLicenseType)
        {
            Title = title;
            Subtitle = subtitle;
            Summary = summary;
            Message = message;
            ViewMode = viewMode;
            ErrorCodeText = errorCode.HasValue ? string.Format(Resources.InformationView_ErrorCode, errorCode.Value) : string.Empty;
            LicenseTypeText = showLicenseType ? string.Format(Resources.InformationView_LicenseType, licenseType.GetTitle()) : string.Empty;
            ShowSettingsButton = showSettingsButton;

            // Past the retry limit a retry button falls back to its plain button.
            if (retryCounter >= MAXRETRIES)
            {
                messageButtons = messageButtons switch
                {
                    MessageButtons.RetryOk => MessageButtons.Ok,
                    MessageButtons.RetryCancel => MessageButtons.Cancel,
                    MessageButtons.RetryDisable => MessageButtons.Disable,
                    MessageButtons.RetryQuit => MessageButtons.Quit,
                    _ => messageButtons
                };
            }

            LeftButtonText = messageButtons is MessageButtons.RetryOk or MessageButtons.RetryCancel or MessageButtons.RetryDisable or MessageButtons.RetryQuit ? Resources.RetryButton : null;
            RightButtonText = messageButtons switch
            {
                MessageButtons.Ok or MessageButtons.RetryOk => Resources.CloseMessageButton,
                MessageButtons.Cancel or MessageButtons.RetryCancel => Resources.CancelButton,
                MessageButtons.Disable or MessageButtons.RetryDisable => Resources.DisableButton,
                MessageButtons.Quit or MessageButtons.RetryQuit => Resources.ExitAppButton,
                _ => null
            };
        }

        public string Title { get; }

        public string Subtitle { get; }

        public string Summary { get; }

        public string Message { get; }

        public string ErrorCodeText { get; }

        public string LicenseTypeText { get; }

        public InformationViewMode ViewMode { get; }

        public string LeftButtonText { get; }

        public string RightButtonText { get; }

        public bool ShowLeftButton => LeftButtonText != null;

        public bool ShowRightButton => RightButtonText != null;

        public bool ShowSettingsButton { get; }

        /// <summary>
        /// Seconds until the window closes by itself; 0 for messages the user closes.
        /// </summary>
        public int SelfCloseSeconds => ViewMode == InformationViewMode.SuccessSelfClose ? SELFCLOSESECONDS : 0;
    }
}
