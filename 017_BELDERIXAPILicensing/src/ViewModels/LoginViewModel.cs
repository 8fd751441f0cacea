/*
 * Backs the login form. It holds the typed e-mail and decides when the login button is enabled. On
 * submit, it writes the trimmed e-mail and a copy of the password into the Credentials object it
 * was given, which the caller keeps. The password itself is not stored here: validation receives
 * only a flag saying whether one was typed. Setters raise PropertyChanged so that bound controls
 * refresh.
 */
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.Properties;
using BELDERIX.API.Licensing.Views.Enums;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security;

namespace BELDERIX.API.Licensing.ViewModels
{
    /// <summary>
    /// The login form: e-mail and password of the BELDERIX-ID go into the credentials that the
    /// authentication sends.
    /// </summary>
    public sealed class LoginViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Shared with the caller; UpdateBelderixId changes this object in place instead of
        /// returning new credentials.
        /// </summary>
        private readonly Credentials credentials;
        private string eMail;
        private bool enableLoginButton;
        private bool showEmailWatermarkLabel;

        public event PropertyChangedEventHandler PropertyChanged;
        public Action<bool> SuccessAndCloseCallBack;

        public LoginViewModel(Credentials credentials, bool invalidCredentialsNotification, bool showSettingsButton, CancelButton cancelButton)
        {
            this.credentials = credentials;
            // The stored user name is used as a prefill; null becomes empty so the watermark check
            // and validation need no null test.
            this.eMail = credentials.UserName ?? string.Empty;
            // The watermark shows only when nothing was prefilled.
            this.showEmailWatermarkLabel = string.IsNullOrEmpty(this.eMail);
            ShowInvalidCredentials = invalidCredentialsNotification;
            ShowSettingsButton = showSettingsButton;
            CancelButtonText = cancelButton switch
            {
                CancelButton.Disable => Resources.DisableButton,
                CancelButton.Quit => Resources.ExitAppButton,
                _ => Resources.CancelButton
            };
        }

        public string Title => Resources.LoginView_DialogTitle;

        public string EMail
        {
            get => eMail;
            set { eMail = value; OnPropertyChanged(); }
        }

        public bool EnableLoginButton
        {
            get => enableLoginButton;
            // The setter is private, so only ValidateEmailAndPassword and DisableLoginButton
            // change the button state.
            private set { enableLoginButton = value; OnPropertyChanged(); }
        }

        public bool ShowEmailWatermarkLabel
        {
            get => showEmailWatermarkLabel;
            set { showEmailWatermarkLabel = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Shown after a login the server refused.
        /// </summary>
        public bool ShowInvalidCredentials { get; }

        public string InvalidCredentialsText => Resources.ErrorCode_NORLAVAN21014;

        public bool ShowSettingsButton { get; }

        public string CancelButtonText { get; }

        /// <summary>
        /// Login is possible as soon as an e-mail and a password are typed.
        /// </summary>
        public void ValidateEmailAndPassword(bool passwordEntered)
        {
            // A blank e-mail counts as empty: "  " with a password typed still gives false.
            EnableLoginButton = !string.IsNullOrWhiteSpace(EMail) && passwordEntered;
        }

        /// <summary>
        /// Hands e-mail and password to the credentials of the authentication.
        /// </summary>
        public void UpdateBelderixId(SecureString password)
        {
            // Trims the e-mail; the null-conditional passes null on if EMail was set to null.
            credentials.UserName = EMail?.Trim();
            // SecureString.Copy gives the credentials their own instance, independent of the
            // password box's one; a null password throws here.
            credentials.Password = password.Copy();
        }

        public void DisableLoginButton()
        {
            EnableLoginButton = false;
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, e.g. "EMail".
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
