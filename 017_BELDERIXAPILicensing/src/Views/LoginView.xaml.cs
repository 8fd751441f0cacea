using BELDERIX.API.Core.Web;
using BELDERIX.API.Licensing.Properties;
using BELDERIX.API.Licensing.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDERIX.API.Licensing.Views
{
    public partial class LoginView : UserControl
    {
        /// <summary>
        /// Fixed page opened by the forgot-password link; nothing from the form is sent with it.
        /// </summary>
        private const string PASSWORDFORGOTURI = "https://www.vendor-account.example/id-reset-password";
        private readonly LoginViewModel loginViewModel;

        public Action<object> ParentSetView;
        public Action<string> ParentSetTitle;

        public LoginView(
            LoginViewModel loginViewModel)
        {
            InitializeComponent();
            this.DataContext = loginViewModel;
            this.loginViewModel = loginViewModel;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Simply close the dialog (it gets closed by the parent thanks to the call back)
            loginViewModel.SuccessAndCloseCallBack.Invoke(false);
        }

        private void EditProxyLabel_Click(object sender, RoutedEventArgs e)
        {
            NetworkSettingsWindow window = new NetworkSettingsWindow();
            window.ShowDialog();
        }

        private void Login_Click(object sender, RoutedEventArgs e)
        {
            PerformLogin();
        }

        /// <summary>
        /// Shared by the button click and Enter in either field, so Enter is ignored while the
        /// button is disabled.
        /// </summary>
        private void PerformLogin()
        {
            // A null view model does not stop here, since null == false is false; the next line
            // then dereferences it.
            if (loginViewModel?.EnableLoginButton == false)
                return;

            // Update the belderix id
            loginViewModel.UpdateBelderixId(PasswordBox.SecurePassword);

            // And close the window
            loginViewModel.SuccessAndCloseCallBack.Invoke(true);

            // Disable the login button
            loginViewModel.DisableLoginButton();
        }

        private void ForgotPasswordHyperlink_Click(object sender, RoutedEventArgs e)
        {
            WebHelper.OpenInDefaultBrowser(PASSWORDFORGOTURI);
        }

        // Email has changed
        private void EmailOrPassword_Changed(object sender, TextChangedEventArgs e)
        {
            ValidateEmailAndPassword();
        }

        // Password has changed
        private void EmailOrPassword_Changed(object sender, RoutedEventArgs e)
        {
            ValidateEmailAndPassword();
        }

        // This function checks, if anything is typed in the email and password field.
        // If so, it enabled the login button, otherwise it disables it.
        // It does not make a web request or anthing. As soon as the user clicks on
        // login, this will be done in a second step!
        private void ValidateEmailAndPassword()
        {
            loginViewModel?.ValidateEmailAndPassword((PasswordBox.Password.Length > 0));
        }

        private void EmailGotFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Simply hide the watermark label
            loginViewModel.ShowEmailWatermarkLabel = false;
        }

        /// <summary>
        /// The watermark returns only when the box is left empty, so typed text is never covered.
        /// </summary>
        private void EmailLostFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Only show if it's empty
            loginViewModel.ShowEmailWatermarkLabel = (EmailTextBox.Text.Length == 0);
        }

        /// <summary>
        /// Wired to both the email box and the password box.
        /// </summary>
        private void TextBoxKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                PerformLogin();
            }
        }
    }
}
