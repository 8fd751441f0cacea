using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using Autodesk.Map.IM.Forms.Desktop;

namespace BELDERIX.IM.CH.Interlis2Export.Settings
{
	public class SettingsOptionPage : DocumentOptionPage
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox BannerPictureBox;
		private System.Windows.Forms.Label DialogTitleLabel;
		private System.Windows.Forms.GroupBox SettingsGroupBox;
		private System.Windows.Forms.Label senderTitleLabel;
		private System.Windows.Forms.TextBox Sender;
        private BELDERIX.IM.CH.Interlis2.Controler.Interlis2Settings interlis2Settings;

		public SettingsOptionPage()
		{
			InitializeComponent();

			this.Load += SettingsOptionPage_Load;
			this.Unload += SettingsOptionPage_Unload;
			this.ActivatedFirstTime += SettingsOptionPage_ActivatedFirstTime;
		}

		public sealed override bool LicenseAvailable()
		{
			var typeAssembly = this.GetType().Assembly;
			var productName = typeAssembly.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;

			var product = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(productName);
			var productTitle = product?.Title;

			return IM.API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(typeAssembly, productTitle, Interlis2.Properties.Resources.genModulName, false, false);
		}

		private void SettingsOptionPage_Load(object sender, EventArgs e)
		{
			this.Text = Interlis2.Properties.Resources.SettingsDialogMenuTitle;
			this.BannerPictureBox.Image = API.EmbResHelper.GetLogoSmallBitmap();

			interlis2Settings = Interlis2.Controler.Interlis2Settings.GetInstance(this.Document.Connection);
		}

		private void SettingsOptionPage_Unload(object sender, Autodesk.Map.IM.Forms.Events.CancelEventArgs e)
		{
			if (e.Cancel) return;

			if (Sender.Text.Length > 0)
			{
                interlis2Settings.ExportSender = Sender.Text;
                interlis2Settings.Save(Autodesk.Map.IM.Settings.Dependency.Document);
			}
		}

		void SettingsOptionPage_ActivatedFirstTime(object sender, EventArgs e)
		{
            interlis2Settings.LoadSettings(Autodesk.Map.IM.Settings.Dependency.Document);
			Sender.Text = interlis2Settings.ExportSender;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BELDERIX.IM.CH.Interlis2Export.Settings.SettingsOptionPage));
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
	}
}
