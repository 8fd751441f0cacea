using System;
using System.Windows.Forms;

namespace BELDERIX.IM.DORVIVIO.BOXtools.SettingsOverview {
    partial class AppOptPageSettingsOverview {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppOptPageSettingsOverview));
            this.LabelDialogTitle = new System.Windows.Forms.Label();
            this.UserSettingsTab = new System.Windows.Forms.TabControl();
            this.ExportHTMLButton = new System.Windows.Forms.Button();
            this.ExportExcelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LabelDialogTitle
            // 
            resources.ApplyResources(this.LabelDialogTitle, "LabelDialogTitle");
            this.LabelDialogTitle.Name = "LabelDialogTitle";
            // 
            // UserSettingsTab
            // 
            resources.ApplyResources(this.UserSettingsTab, "UserSettingsTab");
            this.UserSettingsTab.Name = "UserSettingsTab";
            this.UserSettingsTab.SelectedIndex = 0;
            this.UserSettingsTab.SelectedIndexChanged += new System.EventHandler(this.UserSettingsTab_TabChanged);
            // 
            // ExportHTMLButton
            // 
            resources.ApplyResources(this.ExportHTMLButton, "ExportHTMLButton");
            this.ExportHTMLButton.Name = "ExportHTMLButton";
            this.ExportHTMLButton.Click += new System.EventHandler(this.ExportHTML_Click);
            // 
            // ExportExcelButton
            // 
            resources.ApplyResources(this.ExportExcelButton, "ExportExcelButton");
            this.ExportExcelButton.Name = "ExportExcelButton";
            this.ExportExcelButton.Click += new System.EventHandler(this.ExportExcel_Click);
            // 
            // AppOptPageSettingsOverview
            // 
            this.Controls.Add(this.LabelDialogTitle);
            this.Controls.Add(this.UserSettingsTab);
            this.Controls.Add(this.ExportHTMLButton);
            this.Controls.Add(this.ExportExcelButton);
            this.Name = "AppOptPageSettingsOverview";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.AppOptPageSettingsOverview_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label LabelDialogTitle;
        private System.Windows.Forms.Button ExportHTMLButton;
        private System.Windows.Forms.Button ExportExcelButton;
        private System.Windows.Forms.TabControl UserSettingsTab;
    }
}
