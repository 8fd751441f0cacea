/*
 * Code-behind of the licensee entry control: it binds to a LicenseeViewModel and forwards user
 * actions to it. Each submit button writes the input into the licence through a matching Update
 * method, reports true through SuccessAndCloseCallBack, then disables every button. Cancel reports
 * false and writes nothing. Key events only trigger revalidation.
 */
using BELDERIX.API.Licensing.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDERIX.API.Licensing.Views
{
    /// <summary>
    /// Interaction logic for LicenseeView.xaml
    /// </summary>
    public partial class LicenseeView : UserControl
    {
        LicenseeViewModel licenseeViewModel;

        /// <summary>
        /// Called by OnChildClosed to put this control back into the parent.
        /// </summary>
        public Action<object> ParentSetView;

        public Action<string> ParentSetTitle;

        public LicenseeView(LicenseeViewModel licenseeViewModel)
        {
            InitializeComponent();

            DataContext = licenseeViewModel;
            this.licenseeViewModel = licenseeViewModel;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            licenseeViewModel.SuccessAndCloseCallBack(false);
        }

        private void EditProxyLabel_Click(object sender, RoutedEventArgs e)
        {
            // Opens the network settings modally; this handler returns only after that window
            // closes.
            var networkSettingsWindow = new NetworkSettingsWindow();
            networkSettingsWindow.ShowDialog();
        }

        private void Activate_Click(object sender, RoutedEventArgs e)
        {
            licenseeViewModel.UpdateLicenseeAndSetNonTrial();
            licenseeViewModel.SuccessAndCloseCallBack(true);
            // Runs only after the callback has returned.
            licenseeViewModel.DisableAllButtons();
        }

        private void Trial_Click(object sender, RoutedEventArgs e)
        {
            licenseeViewModel.UpdateLicenseeAndSetTrial();
            licenseeViewModel.SuccessAndCloseCallBack(true);
            licenseeViewModel.DisableAllButtons();
        }

        private void ConfirmToken_Click(object sender, RoutedEventArgs e)
        {
            licenseeViewModel.UpdateLicensee();
            licenseeViewModel.SuccessAndCloseCallBack(true);
            licenseeViewModel.DisableAllButtons();
        }

        /// <summary>
        /// This view must run in a thread not on the main UI Thread.
        /// </summary>
        internal void OnChildClosed(bool success)
        {
            // The success value is ignored; the parent always gets this control back.
            ParentSetView(this);
        }

        private void CustomerOrEmail_Changed(object sender, KeyEventArgs e)
        {
            // The null-conditional is there because the field is assigned only after
            // InitializeComponent.
            licenseeViewModel?.ValidateCustomerAndEmail();
        }

        private void Token_Changed(object sender, KeyEventArgs e)
        {
            licenseeViewModel?.ValidateToken();
        }

        private void NewToken_Click(object sender, RoutedEventArgs e)
        {
            // Clears the token before reporting true, so the caller gets a licensee with no token.
            licenseeViewModel.UpdateLicenseeAndResetToken();
            licenseeViewModel.SuccessAndCloseCallBack(true);
            licenseeViewModel.DisableAllButtons();
        }
    }
}
