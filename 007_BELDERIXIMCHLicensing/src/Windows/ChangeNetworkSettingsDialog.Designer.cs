namespace BELDERIX.IM.CH.Licensing.Windows
{
    partial class ChangeNetworkSettingsDialog
    {
        /// <summary>
        /// Variable designer need.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label InformationLabel;
        private System.Windows.Forms.Label ProxyNameLabel;
        private System.Windows.Forms.TextBox ProxyNameTextBox;
        private System.Windows.Forms.Label ProxySettingsLabel;
        private System.Windows.Forms.Label PortLabel;
        private System.Windows.Forms.NumericUpDown PortNumericDropDown;
        private System.Windows.Forms.Label LoginLabel;
        private System.Windows.Forms.Label UserLabel;
        private System.Windows.Forms.TextBox UserTextBox;
        private System.Windows.Forms.Label DomainLabel;
        private System.Windows.Forms.TextBox DomainTextBox;
        private System.Windows.Forms.Label PasswordLabel;
        private System.Windows.Forms.TextBox PasswordTextBox;
        private System.Windows.Forms.Button ClearSettingsButton;
        private System.Windows.Forms.Button ClearPasswordButton;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.Button CancelDialogButton;
        private System.Windows.Forms.Label ProxyEnabledLabel;
        private System.Windows.Forms.CheckBox ProxyEnabledCheckBox;
        private System.Windows.Forms.ToolTip SettingsToolTip;
        private System.Windows.Forms.PictureBox SavedToRegistryWarningPictureBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeNetworkSettingsDialog));
            this.InformationLabel = new System.Windows.Forms.Label();
            this.ProxyNameLabel = new System.Windows.Forms.Label();
            this.ProxyNameTextBox = new System.Windows.Forms.TextBox();
            this.ProxySettingsLabel = new System.Windows.Forms.Label();
            this.PortLabel = new System.Windows.Forms.Label();
            this.PortNumericDropDown = new System.Windows.Forms.NumericUpDown();
            this.LoginLabel = new System.Windows.Forms.Label();
            this.UserLabel = new System.Windows.Forms.Label();
            this.UserTextBox = new System.Windows.Forms.TextBox();
            this.DomainLabel = new System.Windows.Forms.Label();
            this.DomainTextBox = new System.Windows.Forms.TextBox();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.PasswordTextBox = new System.Windows.Forms.TextBox();
            this.ClearSettingsButton = new System.Windows.Forms.Button();
            this.ClearPasswordButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.CancelDialogButton = new System.Windows.Forms.Button();
            this.ProxyEnabledLabel = new System.Windows.Forms.Label();
            this.ProxyEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.SettingsToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SavedToRegistryWarningPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PortNumericDropDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SavedToRegistryWarningPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // InformationLabel
            // 
            this.InformationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.InformationLabel.AutoSize = true;
            this.InformationLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.InformationLabel.Location = new System.Drawing.Point(12, 9);
            this.InformationLabel.Name = "InformationLabel";
            this.InformationLabel.Size = new System.Drawing.Size(357, 26);
            this.InformationLabel.TabIndex = 0;
            this.InformationLabel.Text = "Netzwerk Proxy Einstellungen. Nehmen Sie hier bitte nur Änderungen vor, \r\nsofern S" +
    "ie nur via eines Proxyservers auf das Internet zugreifen dürfen.";
            // 
            // ProxyNameLabel
            // 
            this.ProxyNameLabel.AutoSize = true;
            this.ProxyNameLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ProxyNameLabel.Location = new System.Drawing.Point(12, 82);
            this.ProxyNameLabel.Name = "ProxyNameLabel";
            this.ProxyNameLabel.Size = new System.Drawing.Size(59, 13);
            this.ProxyNameLabel.TabIndex = 2;
            this.ProxyNameLabel.Text = "Proxyname";
            // 
            // ProxyNameTextBox
            // 
            this.ProxyNameTextBox.Location = new System.Drawing.Point(179, 79);
            this.ProxyNameTextBox.Name = "ProxyNameTextBox";
            this.ProxyNameTextBox.Size = new System.Drawing.Size(208, 20);
            this.ProxyNameTextBox.TabIndex = 3;
            // 
            // ProxySettingsLabel
            // 
            this.ProxySettingsLabel.AutoSize = true;
            this.ProxySettingsLabel.Location = new System.Drawing.Point(12, 47);
            this.ProxySettingsLabel.Name = "ProxySettingsLabel";
            this.ProxySettingsLabel.Size = new System.Drawing.Size(99, 13);
            this.ProxySettingsLabel.TabIndex = 1;
            this.ProxySettingsLabel.Text = "Proxy Einstellungen";
            // 
            // PortLabel
            // 
            this.PortLabel.AutoSize = true;
            this.PortLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PortLabel.Location = new System.Drawing.Point(421, 81);
            this.PortLabel.Name = "PortLabel";
            this.PortLabel.Size = new System.Drawing.Size(26, 13);
            this.PortLabel.TabIndex = 4;
            this.PortLabel.Text = "Port";
            // 
            // PortNumericDropDown
            // 
            this.PortNumericDropDown.Location = new System.Drawing.Point(469, 79);
            this.PortNumericDropDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.PortNumericDropDown.Name = "PortNumericDropDown";
            this.PortNumericDropDown.Size = new System.Drawing.Size(84, 20);
            this.PortNumericDropDown.TabIndex = 5;
            this.PortNumericDropDown.Value = new decimal(new int[] {
            8888,
            0,
            0,
            0});
            this.PortNumericDropDown.Enter += new System.EventHandler(this.PortNumericDropDown_Enter);
            // 
            // LoginLabel
            // 
            this.LoginLabel.AutoSize = true;
            this.LoginLabel.Location = new System.Drawing.Point(12, 138);
            this.LoginLabel.Name = "LoginLabel";
            this.LoginLabel.Size = new System.Drawing.Size(33, 13);
            this.LoginLabel.TabIndex = 6;
            this.LoginLabel.Text = "Login";
            // 
            // UserLabel
            // 
            this.UserLabel.AutoSize = true;
            this.UserLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.UserLabel.Location = new System.Drawing.Point(12, 171);
            this.UserLabel.Name = "UserLabel";
            this.UserLabel.Size = new System.Drawing.Size(49, 13);
            this.UserLabel.TabIndex = 7;
            this.UserLabel.Text = "Benutzer";
            // 
            // UserTextBox
            // 
            this.UserTextBox.Location = new System.Drawing.Point(179, 168);
            this.UserTextBox.Name = "UserTextBox";
            this.UserTextBox.Size = new System.Drawing.Size(208, 20);
            this.UserTextBox.TabIndex = 8;
            // 
            // DomainLabel
            // 
            this.DomainLabel.AutoSize = true;
            this.DomainLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DomainLabel.Location = new System.Drawing.Point(12, 203);
            this.DomainLabel.Name = "DomainLabel";
            this.DomainLabel.Size = new System.Drawing.Size(43, 13);
            this.DomainLabel.TabIndex = 9;
            this.DomainLabel.Text = "Domain";
            // 
            // DomainTextBox
            // 
            this.DomainTextBox.Location = new System.Drawing.Point(179, 200);
            this.DomainTextBox.Name = "DomainTextBox";
            this.DomainTextBox.Size = new System.Drawing.Size(208, 20);
            this.DomainTextBox.TabIndex = 10;
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.AutoSize = true;
            this.PasswordLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PasswordLabel.Location = new System.Drawing.Point(12, 233);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new System.Drawing.Size(50, 13);
            this.PasswordLabel.TabIndex = 11;
            this.PasswordLabel.Text = "Passwort";
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.Location = new System.Drawing.Point(179, 230);
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.Size = new System.Drawing.Size(208, 20);
            this.PasswordTextBox.TabIndex = 12;
            this.PasswordTextBox.UseSystemPasswordChar = true;
            // 
            // ClearSettingsButton
            // 
            this.ClearSettingsButton.Location = new System.Drawing.Point(15, 264);
            this.ClearSettingsButton.Name = "ClearSettingsButton";
            this.ClearSettingsButton.Size = new System.Drawing.Size(129, 23);
            this.ClearSettingsButton.TabIndex = 13;
            this.ClearSettingsButton.Text = "Einstellungen löschen";
            this.ClearSettingsButton.UseVisualStyleBackColor = true;
            this.ClearSettingsButton.Click += new System.EventHandler(this.ClearSettingsButton_Click);
            // 
            // ClearPasswordButton
            // 
            this.ClearPasswordButton.Location = new System.Drawing.Point(150, 264);
            this.ClearPasswordButton.Name = "ClearPasswordButton";
            this.ClearPasswordButton.Size = new System.Drawing.Size(129, 23);
            this.ClearPasswordButton.TabIndex = 14;
            this.ClearPasswordButton.Text = "Passwort löschen";
            this.ClearPasswordButton.UseVisualStyleBackColor = true;
            this.ClearPasswordButton.Click += new System.EventHandler(this.ClearPasswordButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(397, 264);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 23);
            this.SaveButton.TabIndex = 15;
            this.SaveButton.Text = "Speichern";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // CancelDialogButton
            // 
            this.CancelDialogButton.Location = new System.Drawing.Point(478, 264);
            this.CancelDialogButton.Name = "CancelDialogButton";
            this.CancelDialogButton.Size = new System.Drawing.Size(75, 23);
            this.CancelDialogButton.TabIndex = 16;
            this.CancelDialogButton.Text = "Abbrechen";
            this.CancelDialogButton.UseVisualStyleBackColor = true;
            this.CancelDialogButton.Click += new System.EventHandler(this.CancelDialogButton_Click);
            // 
            // ProxyEnabledLabel
            // 
            this.ProxyEnabledLabel.AutoSize = true;
            this.ProxyEnabledLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ProxyEnabledLabel.Location = new System.Drawing.Point(12, 107);
            this.ProxyEnabledLabel.Name = "ProxyEnabledLabel";
            this.ProxyEnabledLabel.Size = new System.Drawing.Size(82, 13);
            this.ProxyEnabledLabel.TabIndex = 17;
            this.ProxyEnabledLabel.Text = "Proxy aktivieren";
            // 
            // ProxyEnabledCheckBox
            // 
            this.ProxyEnabledCheckBox.AutoSize = true;
            this.ProxyEnabledCheckBox.Location = new System.Drawing.Point(179, 117);
            this.ProxyEnabledCheckBox.Name = "ProxyEnabledCheckBox";
            this.ProxyEnabledCheckBox.Size = new System.Drawing.Size(15, 14);
            this.ProxyEnabledCheckBox.TabIndex = 18;
            this.ProxyEnabledCheckBox.UseVisualStyleBackColor = true;
            // 
            // SavedToRegistryWarningPictureBox
            // 
            this.SavedToRegistryWarningPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("SavedToRegistryWarningPictureBox.Image")));
            this.SavedToRegistryWarningPictureBox.Location = new System.Drawing.Point(393, 234);
            this.SavedToRegistryWarningPictureBox.Name = "SavedToRegistryWarningPictureBox";
            this.SavedToRegistryWarningPictureBox.Size = new System.Drawing.Size(23, 16);
            this.SavedToRegistryWarningPictureBox.TabIndex = 19;
            this.SavedToRegistryWarningPictureBox.TabStop = false;
            // 
            // ChangeNetworkSettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(565, 293);
            this.ControlBox = false;
            this.Controls.Add(this.SavedToRegistryWarningPictureBox);
            this.Controls.Add(this.ProxyEnabledCheckBox);
            this.Controls.Add(this.ProxyEnabledLabel);
            this.Controls.Add(this.CancelDialogButton);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.ClearPasswordButton);
            this.Controls.Add(this.ClearSettingsButton);
            this.Controls.Add(this.PasswordLabel);
            this.Controls.Add(this.PasswordTextBox);
            this.Controls.Add(this.DomainLabel);
            this.Controls.Add(this.DomainTextBox);
            this.Controls.Add(this.LoginLabel);
            this.Controls.Add(this.UserLabel);
            this.Controls.Add(this.UserTextBox);
            this.Controls.Add(this.PortNumericDropDown);
            this.Controls.Add(this.PortLabel);
            this.Controls.Add(this.ProxySettingsLabel);
            this.Controls.Add(this.ProxyNameLabel);
            this.Controls.Add(this.ProxyNameTextBox);
            this.Controls.Add(this.InformationLabel);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(581, 332);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(581, 332);
            this.Name = "ChangeNetworkSettingsDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Netzwerkeinstellungen ändern...";
            ((System.ComponentModel.ISupportInitialize)(this.PortNumericDropDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SavedToRegistryWarningPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
