namespace BELDERIX.IM.API.Modules.VersionOverview
{
	/// <summary>
	/// Designer definition
	/// </summary>
	partial class AdminOptionPage
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label DialogTitleLable;
		private System.Windows.Forms.TreeView tvSoftware;
		private System.Windows.Forms.Button SaveHTMLButton;
		private System.Windows.Forms.Button SendMailButton;
		private System.Windows.Forms.GroupBox groBo_SoftwareView;
		private System.Windows.Forms.GroupBox groBo_LicenseInfos;
		private System.Windows.Forms.Label licenseComputerIdTitleLabel;
		private System.Windows.Forms.Label licenseBelderixIdTitleLabel;
		private System.Windows.Forms.Label licenseComputerIdLabel;
		private System.Windows.Forms.Label licenseHardwareIdTitleLabel;
		private System.Windows.Forms.Label licenseBelderixIdLabel;
		private System.Windows.Forms.Label licenseHardwareIdLabel;
		private System.Windows.Forms.GroupBox groBo_PcInfos;
		private System.Windows.Forms.Label pcInfoWindowsTitleLabel;
		private System.Windows.Forms.Label pcInfoOsArchTitleLabel;
		private System.Windows.Forms.Label pcInfoUserNameTitleLabel;
		private System.Windows.Forms.Label pcInfoComputerNameTitleLabel;
		private System.Windows.Forms.Label pcInfoWindowsLabel;
		private System.Windows.Forms.Label pcInfoOsArchLabel;
		private System.Windows.Forms.Label pcInfoUserNameLabel;
		private System.Windows.Forms.Label pcInfoComputerNameLabel;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.DialogTitleLable = new System.Windows.Forms.Label();
            this.tvSoftware = new System.Windows.Forms.TreeView();
            this.SaveHTMLButton = new System.Windows.Forms.Button();
            this.SendMailButton = new System.Windows.Forms.Button();
            this.groBo_SoftwareView = new System.Windows.Forms.GroupBox();
            this.groBo_LicenseInfos = new System.Windows.Forms.GroupBox();
            this.licenseComputerIdTitleLabel = new System.Windows.Forms.Label();
            this.licenseBelderixIdTitleLabel = new System.Windows.Forms.Label();
            this.licenseComputerIdLabel = new System.Windows.Forms.Label();
            this.licenseHardwareIdTitleLabel = new System.Windows.Forms.Label();
            this.licenseBelderixIdLabel = new System.Windows.Forms.Label();
            this.licenseHardwareIdLabel = new System.Windows.Forms.Label();
            this.groBo_PcInfos = new System.Windows.Forms.GroupBox();
            this.pcInfoWindowsTitleLabel = new System.Windows.Forms.Label();
            this.pcInfoOsArchTitleLabel = new System.Windows.Forms.Label();
            this.pcInfoUserNameTitleLabel = new System.Windows.Forms.Label();
            this.pcInfoComputerNameTitleLabel = new System.Windows.Forms.Label();
            this.pcInfoWindowsLabel = new System.Windows.Forms.Label();
            this.pcInfoOsArchLabel = new System.Windows.Forms.Label();
            this.pcInfoUserNameLabel = new System.Windows.Forms.Label();
            this.pcInfoComputerNameLabel = new System.Windows.Forms.Label();
            this.groBo_SoftwareView.SuspendLayout();
            this.groBo_LicenseInfos.SuspendLayout();
            this.groBo_PcInfos.SuspendLayout();
            this.SuspendLayout();
            // 
            // DialogTitleLable
            // 
            this.DialogTitleLable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DialogTitleLable.ForeColor = System.Drawing.Color.Black;
            this.DialogTitleLable.Location = new System.Drawing.Point(10, 0);
            this.DialogTitleLable.Name = "DialogTitleLable";
            this.DialogTitleLable.Size = new System.Drawing.Size(384, 16);
            this.DialogTitleLable.TabIndex = 0;
            this.DialogTitleLable.Text = "Versionsübersicht";
            // 
            // tvSoftware
            // 
            this.tvSoftware.Location = new System.Drawing.Point(8, 24);
            this.tvSoftware.Name = "tvSoftware";
            this.tvSoftware.Size = new System.Drawing.Size(632, 320);
            this.tvSoftware.TabIndex = 0;
            // 
            // SaveHTMLButton
            // 
            this.SaveHTMLButton.Location = new System.Drawing.Point(8, 352);
            this.SaveHTMLButton.Name = "SaveHTMLButton";
            this.SaveHTMLButton.Size = new System.Drawing.Size(150, 30);
            this.SaveHTMLButton.TabIndex = 1;
            this.SaveHTMLButton.Text = "Speichern (HTML)";
            this.SaveHTMLButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SaveHTMLButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.SaveHTMLButton.Click += new System.EventHandler(this.BtnHTML_Click);
            // 
            // SendMailButton
            // 
            this.SendMailButton.Location = new System.Drawing.Point(490, 352);
            this.SendMailButton.Name = "SendMailButton";
            this.SendMailButton.Size = new System.Drawing.Size(150, 30);
            this.SendMailButton.TabIndex = 2;
            this.SendMailButton.Text = "E-Mail verfassen";
            this.SendMailButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SendMailButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.SendMailButton.Click += new System.EventHandler(this.BtnMail_Click);
            // 
            // groBo_SoftwareView
            // 
            this.groBo_SoftwareView.Controls.Add(this.tvSoftware);
            this.groBo_SoftwareView.Controls.Add(this.SaveHTMLButton);
            this.groBo_SoftwareView.Controls.Add(this.SendMailButton);
            this.groBo_SoftwareView.Location = new System.Drawing.Point(10, 119);
            this.groBo_SoftwareView.Name = "groBo_SoftwareView";
            this.groBo_SoftwareView.Size = new System.Drawing.Size(648, 392);
            this.groBo_SoftwareView.TabIndex = 1;
            this.groBo_SoftwareView.TabStop = false;
            this.groBo_SoftwareView.Text = "Installierte Software:";
            // 
            // groBo_LicenseInfos
            // 
            this.groBo_LicenseInfos.Controls.Add(this.licenseComputerIdTitleLabel);
            this.groBo_LicenseInfos.Controls.Add(this.licenseBelderixIdTitleLabel);
            this.groBo_LicenseInfos.Controls.Add(this.licenseComputerIdLabel);
            this.groBo_LicenseInfos.Controls.Add(this.licenseHardwareIdTitleLabel);
            this.groBo_LicenseInfos.Controls.Add(this.licenseBelderixIdLabel);
            this.groBo_LicenseInfos.Controls.Add(this.licenseHardwareIdLabel);
            this.groBo_LicenseInfos.Location = new System.Drawing.Point(10, 25);
            this.groBo_LicenseInfos.Name = "groBo_LicenseInfos";
            this.groBo_LicenseInfos.Size = new System.Drawing.Size(288, 88);
            this.groBo_LicenseInfos.TabIndex = 2;
            this.groBo_LicenseInfos.TabStop = false;
            this.groBo_LicenseInfos.Text = "Lizenz-Informationen:";
            // 
            // licenseComputerIdTitleLabel
            // 
            this.licenseComputerIdTitleLabel.Location = new System.Drawing.Point(8, 32);
            this.licenseComputerIdTitleLabel.Name = "licenseComputerIdTitleLabel";
            this.licenseComputerIdTitleLabel.Size = new System.Drawing.Size(75, 16);
            this.licenseComputerIdTitleLabel.TabIndex = 0;
            this.licenseComputerIdTitleLabel.Text = "Computer-ID:";
            // 
            // licenseBelderixIdTitleLabel
            // 
            this.licenseBelderixIdTitleLabel.Location = new System.Drawing.Point(8, 16);
            this.licenseBelderixIdTitleLabel.Name = "licenseBelderixIdTitleLabel";
            this.licenseBelderixIdTitleLabel.Size = new System.Drawing.Size(75, 16);
            this.licenseBelderixIdTitleLabel.TabIndex = 1;
            this.licenseBelderixIdTitleLabel.Text = "BELDERIX-ID:";
            // 
            // licenseComputerIdLabel
            // 
            this.licenseComputerIdLabel.Location = new System.Drawing.Point(88, 32);
            this.licenseComputerIdLabel.Name = "licenseComputerIdLabel";
            this.licenseComputerIdLabel.Size = new System.Drawing.Size(184, 16);
            this.licenseComputerIdLabel.TabIndex = 2;
            this.licenseComputerIdLabel.Text = "kein Wert gefunden";
            // 
            // licenseHardwareIdTitleLabel
            // 
            this.licenseHardwareIdTitleLabel.Location = new System.Drawing.Point(8, 48);
            this.licenseHardwareIdTitleLabel.Name = "licenseHardwareIdTitleLabel";
            this.licenseHardwareIdTitleLabel.Size = new System.Drawing.Size(75, 16);
            this.licenseHardwareIdTitleLabel.TabIndex = 3;
            this.licenseHardwareIdTitleLabel.Text = "Hardware-ID:";
            // 
            // licenseBelderixIdLabel
            // 
            this.licenseBelderixIdLabel.Location = new System.Drawing.Point(88, 16);
            this.licenseBelderixIdLabel.Name = "licenseBelderixIdLabel";
            this.licenseBelderixIdLabel.Size = new System.Drawing.Size(184, 16);
            this.licenseBelderixIdLabel.TabIndex = 4;
            this.licenseBelderixIdLabel.Text = "kein Wert gefunden";
            // 
            // licenseHardwareIdLabel
            // 
            this.licenseHardwareIdLabel.Location = new System.Drawing.Point(88, 48);
            this.licenseHardwareIdLabel.Name = "licenseHardwareIdLabel";
            this.licenseHardwareIdLabel.Size = new System.Drawing.Size(184, 16);
            this.licenseHardwareIdLabel.TabIndex = 5;
            this.licenseHardwareIdLabel.Text = "kein Wert gefunden";
            // 
            // groBo_PcInfos
            // 
            this.groBo_PcInfos.Controls.Add(this.pcInfoWindowsTitleLabel);
            this.groBo_PcInfos.Controls.Add(this.pcInfoOsArchTitleLabel);
            this.groBo_PcInfos.Controls.Add(this.pcInfoUserNameTitleLabel);
            this.groBo_PcInfos.Controls.Add(this.pcInfoComputerNameTitleLabel);
            this.groBo_PcInfos.Controls.Add(this.pcInfoWindowsLabel);
            this.groBo_PcInfos.Controls.Add(this.pcInfoOsArchLabel);
            this.groBo_PcInfos.Controls.Add(this.pcInfoUserNameLabel);
            this.groBo_PcInfos.Controls.Add(this.pcInfoComputerNameLabel);
            this.groBo_PcInfos.Location = new System.Drawing.Point(304, 25);
            this.groBo_PcInfos.Name = "groBo_PcInfos";
            this.groBo_PcInfos.Size = new System.Drawing.Size(352, 88);
            this.groBo_PcInfos.TabIndex = 3;
            this.groBo_PcInfos.TabStop = false;
            this.groBo_PcInfos.Text = "PC Informationen:";
            // 
            // pcInfoWindowsTitleLabel
            // 
            this.pcInfoWindowsTitleLabel.Location = new System.Drawing.Point(8, 16);
            this.pcInfoWindowsTitleLabel.Name = "pcInfoWindowsTitleLabel";
            this.pcInfoWindowsTitleLabel.Size = new System.Drawing.Size(110, 16);
            this.pcInfoWindowsTitleLabel.TabIndex = 0;
            this.pcInfoWindowsTitleLabel.Text = "Windows-Version:";
            // 
            // pcInfoOsArchTitleLabel
            // 
            this.pcInfoOsArchTitleLabel.Location = new System.Drawing.Point(8, 32);
            this.pcInfoOsArchTitleLabel.Name = "pcInfoOsArchTitleLabel";
            this.pcInfoOsArchTitleLabel.Size = new System.Drawing.Size(125, 16);
            this.pcInfoOsArchTitleLabel.TabIndex = 1;
            this.pcInfoOsArchTitleLabel.Text = "Prozessorarchitektur:";
            // 
            // pcInfoUserNameTitleLabel
            // 
            this.pcInfoUserNameTitleLabel.Location = new System.Drawing.Point(8, 48);
            this.pcInfoUserNameTitleLabel.Name = "pcInfoUserNameTitleLabel";
            this.pcInfoUserNameTitleLabel.Size = new System.Drawing.Size(125, 16);
            this.pcInfoUserNameTitleLabel.TabIndex = 1;
            this.pcInfoUserNameTitleLabel.Text = "Benutzername:";
            // 
            // pcInfoComputerNameTitleLabel
            // 
            this.pcInfoComputerNameTitleLabel.Location = new System.Drawing.Point(8, 64);
            this.pcInfoComputerNameTitleLabel.Name = "pcInfoComputerNameTitleLabel";
            this.pcInfoComputerNameTitleLabel.Size = new System.Drawing.Size(125, 16);
            this.pcInfoComputerNameTitleLabel.TabIndex = 1;
            this.pcInfoComputerNameTitleLabel.Text = "Computer Name:";
            // 
            // pcInfoWindowsLabel
            // 
            this.pcInfoWindowsLabel.Location = new System.Drawing.Point(136, 16);
            this.pcInfoWindowsLabel.Name = "pcInfoWindowsLabel";
            this.pcInfoWindowsLabel.Size = new System.Drawing.Size(200, 16);
            this.pcInfoWindowsLabel.TabIndex = 2;
            this.pcInfoWindowsLabel.Text = "kein Wert gefunden";
            // 
            // pcInfoOsArchLabel
            // 
            this.pcInfoOsArchLabel.Location = new System.Drawing.Point(136, 32);
            this.pcInfoOsArchLabel.Name = "pcInfoOsArchLabel";
            this.pcInfoOsArchLabel.Size = new System.Drawing.Size(200, 16);
            this.pcInfoOsArchLabel.TabIndex = 3;
            this.pcInfoOsArchLabel.Text = "kein Wert gefunden";
            // 
            // pcInfoUserNameLabel
            // 
            this.pcInfoUserNameLabel.Location = new System.Drawing.Point(136, 48);
            this.pcInfoUserNameLabel.Name = "pcInfoUserNameLabel";
            this.pcInfoUserNameLabel.Size = new System.Drawing.Size(200, 16);
            this.pcInfoUserNameLabel.TabIndex = 3;
            this.pcInfoUserNameLabel.Text = "kein Wert gefunden";
            // 
            // pcInfoComputerNameLabel
            // 
            this.pcInfoComputerNameLabel.Location = new System.Drawing.Point(136, 64);
            this.pcInfoComputerNameLabel.Name = "pcInfoComputerNameLabel";
            this.pcInfoComputerNameLabel.Size = new System.Drawing.Size(200, 16);
            this.pcInfoComputerNameLabel.TabIndex = 3;
            this.pcInfoComputerNameLabel.Text = "kein Wert gefunden";
            // 
            // AdminOptionPage
            // 
            this.Controls.Add(this.DialogTitleLable);
            this.Controls.Add(this.groBo_SoftwareView);
            this.Controls.Add(this.groBo_LicenseInfos);
            this.Controls.Add(this.groBo_PcInfos);
            this.MenuItemText = "AdminOptionPage";
            this.Name = "AdminOptionPage";
            this.Size = new System.Drawing.Size(670, 524);
            this.groBo_SoftwareView.ResumeLayout(false);
            this.groBo_LicenseInfos.ResumeLayout(false);
            this.groBo_PcInfos.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Vom Komponenten-Designer generierter Code
    }
}
