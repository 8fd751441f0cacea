namespace BELDERIX.IM.CH.Controlcable
{
    partial class OptionPageSaveDate
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionPageSaveDate));
            this.piBo_Banner = new System.Windows.Forms.PictureBox();
            this.lbl_dialog_title = new System.Windows.Forms.Label();
            this.MimeRaSetToolTips = new System.Windows.Forms.ToolTip(this.components);
            DateSaveSettingsGroupBox = new System.Windows.Forms.GroupBox();
            DateCreationAutoSetPanel = new System.Windows.Forms.Panel();
            DateCreationAutoSetNoRadioButton = new System.Windows.Forms.RadioButton();
            DateCreationAutoSetYesRadioButton = new System.Windows.Forms.RadioButton();
            DateCreationAutoSetLabel = new System.Windows.Forms.Label();
            DateModificationAutoPanel = new System.Windows.Forms.Panel();
            DateModificationAutoSetNoRadioButton = new System.Windows.Forms.RadioButton();
            DateModificationAutoSetYesRadioButton = new System.Windows.Forms.RadioButton();
            DateModificationAutoSetLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.piBo_Banner)).BeginInit();
            DateSaveSettingsGroupBox.SuspendLayout();
            DateCreationAutoSetPanel.SuspendLayout();
            DateModificationAutoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // piBo_Banner
            // 
            resources.ApplyResources(this.piBo_Banner, "piBo_Banner");
            this.piBo_Banner.Name = "piBo_Banner";
            this.piBo_Banner.TabStop = false;
            // 
            // lbl_dialog_title
            // 
            resources.ApplyResources(this.lbl_dialog_title, "lbl_dialog_title");
            this.lbl_dialog_title.ForeColor = System.Drawing.Color.DarkTurquoise;
            this.lbl_dialog_title.Name = "lbl_dialog_title";
            // 
            // DateSaveSettingsGroupBox
            // 
            DateSaveSettingsGroupBox.Controls.Add(DateCreationAutoSetPanel);
            DateSaveSettingsGroupBox.Controls.Add(DateCreationAutoSetLabel);
            DateSaveSettingsGroupBox.Controls.Add(DateModificationAutoPanel);
            DateSaveSettingsGroupBox.Controls.Add(DateModificationAutoSetLabel);
            DateSaveSettingsGroupBox.ForeColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(DateSaveSettingsGroupBox, "DateSaveSettingsGroupBox");
            DateSaveSettingsGroupBox.Name = "DateSaveSettingsGroupBox";
            DateSaveSettingsGroupBox.TabStop = false;
            // 
            // DateCreationAutoSetPanel
            // 
            DateCreationAutoSetPanel.Controls.Add(DateCreationAutoSetNoRadioButton);
            DateCreationAutoSetPanel.Controls.Add(DateCreationAutoSetYesRadioButton);
            resources.ApplyResources(DateCreationAutoSetPanel, "DateCreationAutoSetPanel");
            DateCreationAutoSetPanel.Name = "DateCreationAutoSetPanel";
            // 
            // DateCreationAutoSetNoRadioButton
            // 
            resources.ApplyResources(DateCreationAutoSetNoRadioButton, "DateCreationAutoSetNoRadioButton");
            DateCreationAutoSetNoRadioButton.Checked = true;
            DateCreationAutoSetNoRadioButton.ForeColor = System.Drawing.SystemColors.ControlText;
            DateCreationAutoSetNoRadioButton.Name = "DateCreationAutoSetNoRadioButton";
            DateCreationAutoSetNoRadioButton.TabStop = true;
            DateCreationAutoSetNoRadioButton.UseVisualStyleBackColor = true;
            // 
            // DateCreationAutoSetYesRadioButton
            // 
            resources.ApplyResources(DateCreationAutoSetYesRadioButton, "DateCreationAutoSetYesRadioButton");
            DateCreationAutoSetYesRadioButton.ForeColor = System.Drawing.SystemColors.ControlText;
            DateCreationAutoSetYesRadioButton.Name = "DateCreationAutoSetYesRadioButton";
            DateCreationAutoSetYesRadioButton.UseVisualStyleBackColor = true;
            // 
            // DateCreationAutoSetLabel
            // 
            resources.ApplyResources(DateCreationAutoSetLabel, "DateCreationAutoSetLabel");
            DateCreationAutoSetLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            DateCreationAutoSetLabel.Name = "DateCreationAutoSetLabel";
            // 
            // DateModificationAutoPanel
            // 
            DateModificationAutoPanel.Controls.Add(DateModificationAutoSetNoRadioButton);
            DateModificationAutoPanel.Controls.Add(DateModificationAutoSetYesRadioButton);
            resources.ApplyResources(DateModificationAutoPanel, "DateModificationAutoPanel");
            DateModificationAutoPanel.Name = "DateModificationAutoPanel";
            // 
            // DateModificationAutoSetNoRadioButton
            // 
            resources.ApplyResources(DateModificationAutoSetNoRadioButton, "DateModificationAutoSetNoRadioButton");
            DateModificationAutoSetNoRadioButton.ForeColor = System.Drawing.SystemColors.ControlText;
            DateModificationAutoSetNoRadioButton.Name = "DateModificationAutoSetNoRadioButton";
            DateModificationAutoSetNoRadioButton.UseVisualStyleBackColor = true;
            // 
            // DateModificationAutoSetYesRadioButton
            // 
            resources.ApplyResources(DateModificationAutoSetYesRadioButton, "DateModificationAutoSetYesRadioButton");
            DateModificationAutoSetYesRadioButton.Checked = true;
            DateModificationAutoSetYesRadioButton.ForeColor = System.Drawing.SystemColors.ControlText;
            DateModificationAutoSetYesRadioButton.Name = "DateModificationAutoSetYesRadioButton";
            DateModificationAutoSetYesRadioButton.TabStop = true;
            DateModificationAutoSetYesRadioButton.UseVisualStyleBackColor = true;
            // 
            // DateModificationAutoSetLabel
            // 
            resources.ApplyResources(DateModificationAutoSetLabel, "DateModificationAutoSetLabel");
            DateModificationAutoSetLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            DateModificationAutoSetLabel.Name = "DateModificationAutoSetLabel";
            // 
            // OptionPageSaveDate
            // 
            this.Controls.Add(DateSaveSettingsGroupBox);
            this.Controls.Add(this.lbl_dialog_title);
            this.Controls.Add(this.piBo_Banner);
            this.Name = "OptionPageSaveDate";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.piBo_Banner)).EndInit();
            DateSaveSettingsGroupBox.ResumeLayout(false);
            DateSaveSettingsGroupBox.PerformLayout();
            DateCreationAutoSetPanel.ResumeLayout(false);
            DateCreationAutoSetPanel.PerformLayout();
            DateModificationAutoPanel.ResumeLayout(false);
            DateModificationAutoPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox piBo_Banner;
        private System.Windows.Forms.Label lbl_dialog_title;
        private System.Windows.Forms.ToolTip MimeRaSetToolTips;
        private System.Windows.Forms.GroupBox DateSaveSettingsGroupBox;
        private System.Windows.Forms.Label DateModificationAutoSetLabel;
        private System.Windows.Forms.Panel DateCreationAutoSetPanel;
        private System.Windows.Forms.RadioButton DateCreationAutoSetNoRadioButton;
        private System.Windows.Forms.RadioButton DateCreationAutoSetYesRadioButton;
        private System.Windows.Forms.Label DateCreationAutoSetLabel;
        private System.Windows.Forms.Panel DateModificationAutoPanel;
        private System.Windows.Forms.RadioButton DateModificationAutoSetNoRadioButton;
        private System.Windows.Forms.RadioButton DateModificationAutoSetYesRadioButton;
    }
}
