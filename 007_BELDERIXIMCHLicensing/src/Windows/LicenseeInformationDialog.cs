/*
 * A modal WinForms dialog for editing a licensee's company name and email address.
 * GetLicenseeInformation copies the license's licensee, shows the dialog on that copy and returns
 * the edited copy only when the user confirms with OK. Each edit to either text box re-checks
 * whether OK may be enabled. Captions, label texts, images and field values are filled in OnLoad,
 * after InitializeComponent has applied the designer layout.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.Licensing.Windows
{
    public class LicenseeInformationDialog : Form
    {
        private readonly bool showInvalidCustomerError;

        public Licensee Licensee { get; private set; }

        public LicenseeInformationDialog(Licensee licensee, bool showInvalidCustomerError)
        {
            this.showInvalidCustomerError = showInvalidCustomerError;

            if(licensee == null)
            {
                throw new ArgumentNullException(nameof(licensee));
            }

            Licensee = licensee;

            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Text = Properties.Resources.LicenseeDialogTitle;
            InvalidCustomerLabel.Text = Properties.Resources.LicenseeInvalidCustomerLabel;
            // The red invalid-customer warning shows only when the caller passed true for
            // showInvalidCustomerError.
            InvalidCustomerLabel.Visible = showInvalidCustomerError;
            InformationLabel.Text = Properties.Resources.LicenseeInstructionsLabel;
            CompanyNameLabel.Text = Properties.Resources.LicenseeCompanyLabel;
            LicenseeEmailLabel.Text = Properties.Resources.LicenseeEmailLabel;
            OkButton.Text = Properties.Resources.OkButtonText;
            CancellationButton.Text = Properties.Resources.CancellationButtonText;

            // Setting Text raises TextChanged when the value differs from the current text, so
            // EnableOkButton re-checks the loaded values.
            LicenseeEmailTextBox.Text = Licensee.UserEmailAddress;
            CompanyNameTextBox.Text = Licensee.CompanyName;

            LogoPictureBox.Image = Properties.Resources.NorlavanLogoWeiss;
            productPictureBox.Image = Properties.Resources.NorlavanSplashScreen;

            // OfType only looks at the form's direct children, so only top-level buttons are
            // reset. This also overrides the transparent back color the designer gives
            // ChangeNetworkSettingsButton.
            var buttons = this.Controls.OfType<Button>();
            foreach(var button in buttons)
            {
                button.ResetBackColor();
                button.UseVisualStyleBackColor = true;
            }
        }

        private void CompanyNameTextBox_TextChanged(object sender, EventArgs e)
        {
            EnableOkButton();
        }

        private void EnableOkButton()
        {
            // Both checks must pass; for example, a valid email with a company name of "   "
            // leaves OK disabled.
            OkButton.Enabled = new EmailValidator().IsValid(LicenseeEmailTextBox.Text) &&
                IsValidCompanyName(CompanyNameTextBox.Text);
        }

        private bool IsValidCompanyName(string text)
        {
            return !string.IsNullOrWhiteSpace(text);
        }

        private void LicenseeEmailTextBox_TextChanged(object sender, EventArgs e)
        {
            EnableOkButton();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // update the licensee
            Licensee.CompanyName = CompanyNameTextBox.Text;
            // The edits go into the Licensee passed to the constructor, which in
            // GetLicenseeInformation is the copy rather than the license's own licensee.
            Licensee.UserEmailAddress = LicenseeEmailTextBox.Text;

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Returns null when the dialog ends any way other than OK, such as through
        /// CancellationButton, whose DialogResult is Cancel.
        /// </summary>
        public static Licensee GetLicenseeInformation(License license)
        {
            // copy the original licensee before modifying it
            // so that we can check if anything changed later on
            var licensee = new Licensee(license.Licensee);

            // show the dialog
            var dialog = new LicenseeInformationDialog(licensee, license?.LastLicenseError?.IsInvalidCustomerError() ?? false);
            if(dialog.ShowDialog() == DialogResult.OK)
            {
                // The machine identifier hash is set to the initialisation mark only on a
                // confirmed copy.
                dialog.Licensee.MachineIdentifierHash = dialog.Licensee.GetMachineIdentifierHashInitialisationMark();

                return dialog.Licensee;
            }

            return null;
        }

        private void ChangeNetworkSettingsButton_Click(object sender, EventArgs e)
        {
            var networkDialog = new ChangeNetworkSettingsDialog();
            networkDialog.ShowDialog();
            networkDialog.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ApplyResources loads each control's size, position and text from the form's resources.
        /// AcceptButton makes Enter click OK. CancellationButton closes the dialog through its
        /// DialogResult alone, without running any handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources =
                new ComponentResourceManager(typeof(LicenseeInformationDialog));
            this.CompanyNameTextBox = new System.Windows.Forms.TextBox();
            this.CompanyNameLabel = new System.Windows.Forms.Label();
            this.LicenseeEmailLabel = new System.Windows.Forms.Label();
            this.LicenseeEmailTextBox = new System.Windows.Forms.TextBox();
            this.CancellationButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.InformationLabel = new System.Windows.Forms.Label();
            this.LogoPictureBox = new System.Windows.Forms.PictureBox();
            this.productPictureBox = new System.Windows.Forms.PictureBox();
            this.InvalidCustomerLabel = new System.Windows.Forms.Label();
            this.ChangeNetworkSettingsButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // CompanyNameTextBox
            // 
            resources.ApplyResources(this.CompanyNameTextBox, "CompanyNameTextBox");
            this.CompanyNameTextBox.Name = "CompanyNameTextBox";
            this.CompanyNameTextBox.TextChanged += new System.EventHandler(this.CompanyNameTextBox_TextChanged);
            // 
            // CompanyNameLabel
            // 
            resources.ApplyResources(this.CompanyNameLabel, "CompanyNameLabel");
            this.CompanyNameLabel.Name = "CompanyNameLabel";
            // 
            // LicenseeEmailLabel
            // 
            resources.ApplyResources(this.LicenseeEmailLabel, "LicenseeEmailLabel");
            this.LicenseeEmailLabel.Name = "LicenseeEmailLabel";
            // 
            // LicenseeEmailTextBox
            // 
            resources.ApplyResources(this.LicenseeEmailTextBox, "LicenseeEmailTextBox");
            this.LicenseeEmailTextBox.Name = "LicenseeEmailTextBox";
            this.LicenseeEmailTextBox.TextChanged += new System.EventHandler(this.LicenseeEmailTextBox_TextChanged);
            // 
            // CancellationButton
            // 
            this.CancellationButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.CancellationButton, "CancellationButton");
            this.CancellationButton.Name = "CancellationButton";
            this.CancellationButton.UseVisualStyleBackColor = true;
            // 
            // OkButton
            // 
            resources.ApplyResources(this.OkButton, "OkButton");
            this.OkButton.Name = "OkButton";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // InformationLabel
            // 
            resources.ApplyResources(this.InformationLabel, "InformationLabel");
            this.InformationLabel.Name = "InformationLabel";
            // 
            // LogoPictureBox
            // 
            resources.ApplyResources(this.LogoPictureBox, "LogoPictureBox");
            this.LogoPictureBox.Name = "LogoPictureBox";
            this.LogoPictureBox.TabStop = false;
            // 
            // productPictureBox
            // 
            resources.ApplyResources(this.productPictureBox, "productPictureBox");
            this.productPictureBox.Name = "productPictureBox";
            this.productPictureBox.TabStop = false;
            // 
            // InvalidCustomerLabel
            // 
            resources.ApplyResources(this.InvalidCustomerLabel, "InvalidCustomerLabel");
            this.InvalidCustomerLabel.ForeColor = System.Drawing.Color.Red;
            this.InvalidCustomerLabel.Name = "InvalidCustomerLabel";
            // 
            // ChangeNetworkSettingsButton
            // 
            this.ChangeNetworkSettingsButton.BackColor = System.Drawing.Color.Transparent;
            this.ChangeNetworkSettingsButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.ChangeNetworkSettingsButton, "ChangeNetworkSettingsButton");
            this.ChangeNetworkSettingsButton.Name = "ChangeNetworkSettingsButton";
            this.ChangeNetworkSettingsButton.UseVisualStyleBackColor = false;
            this.ChangeNetworkSettingsButton.Click += new System.EventHandler(this.ChangeNetworkSettingsButton_Click);
            // 
            // LicenseeInformationDialog
            // 
            this.AcceptButton = this.OkButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.ChangeNetworkSettingsButton);
            this.Controls.Add(this.InvalidCustomerLabel);
            this.Controls.Add(this.productPictureBox);
            this.Controls.Add(this.LogoPictureBox);
            this.Controls.Add(this.InformationLabel);
            this.Controls.Add(this.CancellationButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.LicenseeEmailLabel);
            this.Controls.Add(this.LicenseeEmailTextBox);
            this.Controls.Add(this.CompanyNameLabel);
            this.Controls.Add(this.CompanyNameTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseeInformationDialog";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox CompanyNameTextBox;
        private System.Windows.Forms.Label CompanyNameLabel;
        private System.Windows.Forms.Label LicenseeEmailLabel;
        private System.Windows.Forms.TextBox LicenseeEmailTextBox;
        private System.Windows.Forms.Button CancellationButton;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Label InformationLabel;
        private System.Windows.Forms.PictureBox LogoPictureBox;
        private System.Windows.Forms.PictureBox productPictureBox;
        private System.Windows.Forms.Label InvalidCustomerLabel;
        private System.Windows.Forms.Button ChangeNetworkSettingsButton;
    }

}
