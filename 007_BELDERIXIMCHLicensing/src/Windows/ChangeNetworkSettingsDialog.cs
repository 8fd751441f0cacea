/*
 * Lets the user view and edit the license service's proxy settings, which are read from and
 * written through LicenseServiceSettings. The constructor builds the designer layout, replaces its
 * texts and tooltips with resource strings, and then fills the controls from the stored settings.
 * Save joins the proxy name and port into one URI, stores it with the credentials and closes the
 * dialog with OK. The two clear buttons delete the stored settings or only the password straight
 * away, without waiting for Save. Each handler gets a fresh settings object from Create, so no
 * settings state is kept between calls.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using BELDERIX.IM.CH.Licensing.Net;

namespace BELDERIX.IM.CH.Licensing.Windows
{
    /// <summary>
    /// Dialog to edit proxy settings
    /// </summary>
    public partial class ChangeNetworkSettingsDialog : Form
    {
        /// <summary>
        /// Creates new instance of <see cref="ChangeNetworkSettingsDialog"/>
        /// </summary>
        public ChangeNetworkSettingsDialog()
        {
            // The controls must exist before the resource texts and stored values can be assigned
            // to them, so InitializeComponent has to run first.
            InitializeComponent();
            InitializeResources();
            InitializeControls();
        }

        private void InitializeControls()
        {
            // Also called again after the settings are deleted, so the fields then show whatever
            // Create returns.
            var settings = LicenseServiceSettings.Create();
            this.ProxyEnabledCheckBox.Checked = settings.ProxyEnabled;
            InitializeUri(settings);
            this.DomainTextBox.Text = settings.ProxyCredentialsDomain;
            this.UserTextBox.Text = settings.ProxyUserName;
            this.PasswordTextBox.Text = settings.ProxyPassword;
        }

        private void InitializeUri(LicenseServiceSettings settings)
        {
            // Resetting to an empty name and port 8888 first means a missing or unparsable URI
            // leaves these defaults, even when the form is refilled after clearing.
            this.ProxyNameTextBox.Text = String.Empty;
            this.PortNumericDropDown.Text = "8888";

            try
            {
                Uri uri;
                if (!string.IsNullOrEmpty(settings.ProxyUri)
                    && Uri.TryCreate(settings.ProxyUri, UriKind.RelativeOrAbsolute, out uri)
                    )
                {
                    this.PortNumericDropDown.Text = uri.Port.ToString(CultureInfo.InvariantCulture);
                    this.ProxyNameTextBox.Text = $"{uri.Scheme}://{uri.Host}";
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
        }

        private void InitializeResources()
        {
            // These resource strings overwrite the German texts set by the designer.
            this.Text = Properties.Resources.ChangeNetworkSettingsDialog_DialogTitle;
            this.InformationLabel.Text = Properties.Resources.ChangeNetworkSettingsDialog_InformationLabel;
            this.ProxySettingsLabel.Text = Properties.Resources.ChangeNetworkSettingsDialog_ProxySettingsLabel;
            this.ProxyNameLabel.Text = Properties.Resources.ChangeNetworkSettingsDialog_ProxyNameLabel;
            this.SettingsToolTip.SetToolTip(this.ProxyNameTextBox, Properties.Resources.ChangeNetworkSettingsDialog_ProxyNameToolTip);

            this.PortLabel.Text = Properties.Resources.ChangeNetworkSettingsDialog_PortLabel;
            this.SettingsToolTip.SetToolTip(this.PortNumericDropDown, Properties.Resources.ChangeNetworkSettingsDialog_PortToolTip);

            this.ProxyEnabledLabel.Text = Properties.Resources.ChangeNetworkSettingsDialog_EnableProxyLabel;
            this.SettingsToolTip.SetToolTip(this.ProxyEnabledCheckBox, Properties.Resources.ChangeNetworkSettingsDialog_ProxyEnabledToolTip);

            this.LoginLabel.Text = Properties.Resources.ChangeNetworkSettingsDialog_LoginSettingsLabel;
            this.UserLabel.Text = Properties.Resources.ChangeNetworkSettingsDialog_UserLabel;
            this.SettingsToolTip.SetToolTip(this.UserTextBox, Properties.Resources.ChangeNetworkSettingsDialog_ProxyUserToolTip);

            this.DomainLabel.Text = Properties.Resources.ChangeNetworkSettingsDialog_DomainServerLabel;
            this.SettingsToolTip.SetToolTip(this.DomainTextBox, Properties.Resources.ChangeNetworkSettingsDialog_DomainToolTip);

            this.PasswordLabel.Text = Properties.Resources.ChangeNetworkSettingsDialog_PasswordLabel;
            this.SettingsToolTip.SetToolTip(this.PasswordTextBox, Properties.Resources.ChangeNetworkSettingsDialog_PasswordToolTip);

            this.CancelDialogButton.Text = Properties.Resources.CancellationButtonText;

            this.SaveButton.Text = Properties.Resources.SaveButtonText;
            this.SettingsToolTip.SetToolTip(this.SaveButton, Properties.Resources.ChangeNetworkSettingsDialog_SaveToolTip);

            this.ClearPasswordButton.Text = Properties.Resources.ChangeNetworkSettingsDialog_ClearPasswordButton;
            this.SettingsToolTip.SetToolTip(this.ClearPasswordButton, Properties.Resources.ChangeNetworkSettingsDialog_ClearPasswordToolTip);

            this.ClearSettingsButton.Text = Properties.Resources.ChangeNetworkSettingsDialog_ClearSettingsButton;
            this.SettingsToolTip.SetToolTip(this.ClearSettingsButton, Properties.Resources.ChangeNetworkSettingsDialog_ClearSettingsToolTip);

            SettingsToolTip.SetToolTip(SavedToRegistryWarningPictureBox, Properties.Resources.ChangeNetworkSettingsDialog_PasswordSavedToRegistryWarning);
        }

        private void CancelDialogButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Assigns only the fields edited here onto the settings from Create before saving.
            var settings = LicenseServiceSettings.Create();
            settings.ProxyEnabled = this.ProxyEnabledCheckBox.Checked;
            settings.ProxyUri = this.ProxyNameTextBox.Text;

            if (IsValidPort())
            {
                settings.ProxyUri = $"{settings.ProxyUri}:{this.PortNumericDropDown.Text}";
            }

            settings.ProxyCredentialsDomain = this.DomainTextBox.Text;

            // An existing module name is kept. The default type name is written only when none is
            // stored.
            if (String.IsNullOrEmpty(settings.ProxyModuleName))
            {
                settings.ProxyModuleName = "BELDERIX.IM.CH.Licensing.Net.BasicLicenseProxy, BELDERIX.IM.CH.Licensing";
            }

            settings.ProxyPassword = this.PasswordTextBox.Text;
            settings.ProxyUserName = this.UserTextBox.Text;

            // Persists the values first. Setting DialogResult then closes the modal dialog with
            // OK.
            settings.SaveProxySettings();

            this.DialogResult = DialogResult.OK;
        }

        private bool IsValidPort()
        {
            // Reads the control's text rather than Value. The designer limits it to 0 through
            // 65535.
            return (!string.IsNullOrWhiteSpace(this.PortNumericDropDown.Text)
                    && Convert.ToInt32(this.PortNumericDropDown.Text) > 0);
        }

        private void ClearSettingsButton_Click(object sender, EventArgs e)
        {
            if (
                MessageBox.Show(
                    null,
                    Properties.Resources.ChangeNetworkSettingsDialog_ConfirmDeleteSettings,
                    Properties.Resources.ChangeNetworkSettingsDialog_ConfirmDeleteSettingsTitle,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question
                ) == DialogResult.Yes)
            {
                // Runs only after the user confirms with Yes. The controls are then reloaded so
                // they match the stored state.
                var settings = LicenseServiceSettings.Create();
                settings.Delete();
                this.InitializeControls();
            }
        }

        private void ClearPasswordButton_Click(object sender, EventArgs e)
        {
            // Takes effect in storage at once, independent of Save, and then empties the box.
            var settings = LicenseServiceSettings.Create();
            settings.DeletePassword();
            this.PasswordTextBox.Text = "";
        }

        private void PortNumericDropDown_Enter(object sender, EventArgs e)
        {
            // Selecting every digit on focus lets typing replace the whole port.
            this.PortNumericDropDown.Select(0, this.PortNumericDropDown.Text.Length);
        }
    }
}
