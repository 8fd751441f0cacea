namespace BELDERIX.IM.CH.Interlis2.Settings
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class SettingsOptionPage
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsOptionPage));
            this.BannerPictureBox = new System.Windows.Forms.PictureBox();
            this.DialogTitleLabel = new System.Windows.Forms.Label();
            this.SettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.Sender = new System.Windows.Forms.TextBox();
            this.senderTitleLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            this.SettingsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // BannerPictureBox
            // 
            resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
            this.BannerPictureBox.Name = "BannerPictureBox";
            this.BannerPictureBox.TabStop = false;
            // 
            // DialogTitleLabel
            // 
            resources.ApplyResources(this.DialogTitleLabel, "DialogTitleLabel");
            this.DialogTitleLabel.ForeColor = System.Drawing.Color.DarkTurquoise;
            this.DialogTitleLabel.Name = "DialogTitleLabel";
            // 
            // SettingsGroupBox
            // 
            this.SettingsGroupBox.Controls.Add(this.Sender);
            this.SettingsGroupBox.Controls.Add(this.senderTitleLabel);
            this.SettingsGroupBox.ForeColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.SettingsGroupBox, "SettingsGroupBox");
            this.SettingsGroupBox.Name = "SettingsGroupBox";
            this.SettingsGroupBox.TabStop = false;
            // 
            // Sender
            // 
            resources.ApplyResources(this.Sender, "Sender");
            this.Sender.Name = "Sender";
            // 
            // senderTitleLabel
            // 
            resources.ApplyResources(this.senderTitleLabel, "senderTitleLabel");
            this.senderTitleLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.senderTitleLabel.Name = "senderTitleLabel";
            // 
            // BELLARIOSettingsOptionPage
            // 
            this.Controls.Add(this.SettingsGroupBox);
            this.Controls.Add(this.DialogTitleLabel);
            this.Controls.Add(this.BannerPictureBox);
            this.Name = "BELLARIOSettingsOptionPage";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            this.SettingsGroupBox.ResumeLayout(false);
            this.SettingsGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private PictureBox BannerPictureBox;
        private Label DialogTitleLabel;
        private GroupBox SettingsGroupBox;
        private TextBox Sender;
        private Label senderTitleLabel;
    }
}
