using BELDERIX.API.Licensing.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BELDERIX.API.Licensing.Views
{
    public partial class NetworkSettingsView : UserControl
    {
        private readonly NetworkSettingsViewModel networkSettingsViewModel;
        private readonly Action closeWindow;

        /// <summary>
        /// closeWindow is optional; with null, Save still stores the settings but leaves the window
        /// open.
        /// </summary>
        public NetworkSettingsView(Action closeWindow = null)
        {
            // The view model is created and bound before InitializeComponent so bindings resolve
            // against it at load.
            this.networkSettingsViewModel = new NetworkSettingsViewModel();
            this.DataContext = this.networkSettingsViewModel;
            this.closeWindow = closeWindow;

            InitializeComponent();

            // PasswordBox.Password cannot be bound, so the stored password is copied in by hand
            // here and copied back in Save_Click.
            PasswordBox.Password = networkSettingsViewModel.Password;
        }

        private void DeletePassword_Click(object sender, RoutedEventArgs e)
        {
            this.networkSettingsViewModel.ClearPassword();
            // Also clears the box, otherwise the next Save would write the old password back.
            PasswordBox.Password = "";
        }

        private void DeleteSettings_Click(object sender, RoutedEventArgs e)
        {
            // The password box takes the view model's password again (empty once the settings are
            // deleted), so a later Save does not write the old password back.
            this.networkSettingsViewModel.ClearSettings();
            PasswordBox.Password = networkSettingsViewModel.Password;
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // The viewmodel cannot read the password information from the passwordbox itself
            networkSettingsViewModel.Password = PasswordBox.Password;
            networkSettingsViewModel.Save();
            closeWindow?.Invoke();
        }
    }
}
