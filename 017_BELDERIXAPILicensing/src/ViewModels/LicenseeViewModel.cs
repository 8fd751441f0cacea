/*
 * Backs the licensee entry view. It holds the company, email and token the user types, turns a
 * LicenseeViewMode into fixed visibility flags, and keeps the button states in line with the
 * current input. The view triggers revalidation on key events. On a button click the view calls
 * one of the Update methods to write the input into the licence, then invokes
 * SuccessAndCloseCallBack. Button properties raise PropertyChanged through their setters; the mode
 * flags do not, since they are set only in the constructor.
 */
using BELDERIX.API.Licensing.Properties;
using BELDERIX.API.Licensing.Validators;
using BELDERIX.API.Licensing.Views;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace BELDERIX.API.Licensing.ViewModels
{
    public sealed class LicenseeViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private License license;
        /// <summary>
        /// The view invokes this with true on submit and false on cancel, without a null check, so
        /// it must be assigned before any button is clicked.
        /// </summary>
        public Action<bool> SuccessAndCloseCallBack;
        private bool isCustomer;
        private bool enableTrialButton = false;
        private bool enableActivateButton = false;
        private string companyLabel;
        /// <summary>
        /// Mirrors IsCustomer and decides whether Activate may be enabled. It starts true, but the
        /// IsCustomer assignment in the constructor sets it.
        /// </summary>
        private bool isExistingCustomer = true;
        private bool enableConfirmTokenButton = true;
        private bool enableResendTokenButton = true;
        /// <summary>
        /// These are plain properties without change notification. The view calls
        /// ValidateCustomerAndEmail on key events to refresh the buttons after edits.
        /// </summary>
        public string CompanyName { get; set; }
        public string EmailAddress { get; set; }
        public bool EnableLicenseeControls { get; private set; }
        public bool ShowTokenControls { get; private set; }
        public bool ShowTokenErrorControls { get; private set; }
        public bool ShowCompanyErrorControls { get; private set; }
        public bool ShowOnlySaveButtonButtons { get; private set; }
        /// <summary>
        /// Starts empty rather than null, so an untouched token leaves Confirm disabled and
        /// UpdateLicensee writes it back as an empty string.
        /// </summary>
        public string EMailToken { get; set; } = string.Empty;
        public bool IsCustomer
        {
            get { return isCustomer; }
            set
            {
                // The setter updates isExistingCustomer, the company label and the Activate and
                // Trial states before notifying.
                isCustomer = value;
                IsCustomerChanged();
                OnPropertyChanged(nameof(EnableTrialButton));
            }
        }
        public bool EnableTrialButton
        {
            // The field alone is not enough. In the token modes EnableLicenseeControls stays
            // false, so Trial and Activate read false even when the input is valid.
            get { return enableTrialButton && EnableLicenseeControls; }
            private set { enableTrialButton = value; OnPropertyChanged(); }
        }
        public bool EnableActivateButton
        {
            get { return enableActivateButton && EnableLicenseeControls; }
            private set { enableActivateButton = value; OnPropertyChanged(); }
        }
        public string CompanyLabel
        {
            get { return companyLabel; }
            private set { companyLabel = value; OnPropertyChanged(); }
        }
        public bool EnableConfirmTokenButton
        {
            get { return enableConfirmTokenButton; }
            private set { enableConfirmTokenButton = value; OnPropertyChanged(); }
        }
        public bool EnableResendTokenButton
        {
            get { return enableResendTokenButton; }
            private set { enableResendTokenButton = value; OnPropertyChanged(); }
        }
        public LicenseeViewModel(License license, LicenseeViewMode licenseViewState)
        {
            // Modes not listed here leave all flags false. The trial values set here are replaced
            // by ValidateCustomerAndEmail below, which depends only on the input and the customer
            // status.
            switch (licenseViewState)
            {
                case LicenseeViewMode.SaveLicenseeOnly:
                    EnableLicenseeControls = true;
                    ShowOnlySaveButtonButtons = true;
                    break;
                case LicenseeViewMode.Activate:
                    EnableLicenseeControls = true;
                    EnableTrialButton = true;
                    break;
                case LicenseeViewMode.InvalidCredentials:
                    EnableLicenseeControls = true;
                    EnableTrialButton = true;
                    ShowCompanyErrorControls = true;
                    break;
                case LicenseeViewMode.TokenRequired:
                    ShowTokenControls = true;
                    break;
                case LicenseeViewMode.InvalidToken:
                    ShowTokenControls = true;
                    ShowTokenErrorControls = true;
                    break;
            }

            this.license = license;
            CompanyName = license.Licensee.CompanyName;
            EmailAddress = license.Licensee.UserEmailAddress;
            // Assigning through the setter sets isExistingCustomer and the label before the button
            // checks below run.
            IsCustomer = license.Licensee.IsCustomer;
            ValidateCustomerAndEmail();
            ValidateToken();
        }

        /// <summary>
        /// The view calls this after a submit, so the buttons cannot be clicked again while the
        /// caller handles the result.
        /// </summary>
        public void DisableAllButtons()
        {
            this.EnableTrialButton = false;
            this.EnableActivateButton = false;
            this.EnableConfirmTokenButton = false;
            this.EnableResendTokenButton = false;
        }
        public void UpdateLicensee()
        {
            // Writes the edited values into the licence's Licensee. The token is copied even when
            // it is empty.
            license.Licensee.CompanyName = CompanyName;
            license.Licensee.UserEmailAddress = EmailAddress;
            license.Licensee.EmailVerificationToken = EMailToken;
            license.Licensee.IsCustomer = IsCustomer;
        }
        /// <summary>
        /// updates the licensee, sets trial = false
        /// </summary>
        public void UpdateLicenseeAndSetNonTrial()
        {
            UpdateLicensee();
            license.IsTrial = false;
        }
        /// <summary>
        /// updates the licensee, sets trial = true
        /// </summary>
        public void UpdateLicenseeAndSetTrial()
        {
            UpdateLicensee();
            license.IsTrial = true;
        }
        /// <summary>
        /// Updates the licensee and clears the token
        /// </summary>
        public void UpdateLicenseeAndResetToken()
        {
            UpdateLicensee();
            // Runs after UpdateLicensee, so whatever was typed in the token box does not stay on
            // the licensee.
            license.Licensee.EmailVerificationToken = null;
        }
        internal void ValidateToken()
        {
            // Only null or empty disables Confirm; a token made of spaces counts as entered.
            if (string.IsNullOrEmpty(EMailToken))//check also if string is empty
            {
                EnableConfirmTokenButton = false;
            }
            else
            {
                EnableConfirmTokenButton = true;
            }
        }
        internal void ValidateCustomerAndEmail()
        {
            // Example: IsCustomer false, company "X" and a valid address give Activate off and
            // Trial on. A blank company, or an address that EmailValidator rejects, turns both
            // off.
            if (string.IsNullOrWhiteSpace(CompanyName) || EmailValidator.IsValidEmail(EmailAddress) == false)
            {
                EnableActivateButton = false;
                EnableTrialButton = false;
            }
            else
            {
                //trial button is turned on, we permit trial license for unknown users
                EnableActivateButton = isExistingCustomer;
                EnableTrialButton = true;
            }
        }
        void IsCustomerChanged()
        {
            // The label switches between the existing-customer and new-company resource texts,
            // then both buttons are rechecked.
            if (IsCustomer == true)
            {
                isExistingCustomer = true;
                CompanyLabel = Properties.Resources.LicenseeInformationView_CompanyLabel;
            }
            else
            {
                isExistingCustomer = false;
                CompanyLabel = Properties.Resources.LicenseeInformationView_NewCompanyLabel;
            }
            ValidateCustomerAndEmail();
        }
        /// <summary>
        /// CallerMemberName supplies the calling property's name, so each setter notifies under its
        /// own name.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
