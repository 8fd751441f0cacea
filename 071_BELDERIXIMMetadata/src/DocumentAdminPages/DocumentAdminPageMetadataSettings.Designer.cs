namespace BELDERIX.IM.Metadata.DocumentAdminPages
{
    using System.Windows.Forms;

    partial class DocumentAdminPageMetadataSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label LabelDialogTitle;
        private GroupBox GroupBoxMetadata;
        private TreeView TreeViewMetadata;
        private Button saveButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentAdminPageMetadataSettings));
            this.LabelDialogTitle = new System.Windows.Forms.Label();
            this.GroupBoxMetadata = new System.Windows.Forms.GroupBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.TreeViewMetadata = new System.Windows.Forms.TreeView();
            this.GroupBoxMetadata.SuspendLayout();
            this.SuspendLayout();
            // 
            // LabelDialogTitle
            // 
            resources.ApplyResources(this.LabelDialogTitle, "LabelDialogTitle");
            this.LabelDialogTitle.ForeColor = System.Drawing.Color.Black;
            this.LabelDialogTitle.Name = "LabelDialogTitle";
            // 
            // GroupBoxMetadata
            // 
            resources.ApplyResources(this.GroupBoxMetadata, "GroupBoxMetadata");
            this.GroupBoxMetadata.Controls.Add(this.saveButton);
            this.GroupBoxMetadata.Controls.Add(this.TreeViewMetadata);
            this.GroupBoxMetadata.Name = "GroupBoxMetadata";
            this.GroupBoxMetadata.TabStop = false;
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Name = "saveButton";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // TreeViewMetadata
            // 
            resources.ApplyResources(this.TreeViewMetadata, "TreeViewMetadata");
            this.TreeViewMetadata.Name = "TreeViewMetadata";
            // 
            // DocumentAdminPageMetadataSettings
            // 
            this.Controls.Add(this.GroupBoxMetadata);
            this.Controls.Add(this.LabelDialogTitle);
            this.MenuItemText = "DRAVOVIA.Admin - Metadaten";
            this.Name = "DocumentAdminPageMetadataSettings";
            resources.ApplyResources(this, "$this");
            this.GroupBoxMetadata.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
