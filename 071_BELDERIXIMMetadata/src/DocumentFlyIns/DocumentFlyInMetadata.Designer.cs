using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;

namespace BELDERIX.IM.Metadata.DocumentFlyIns
{
    partial class DocumentFlyInMetadata
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentFlyInMetadata));
            this.activeMetadataTitleLabel = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
            this.openMetadataButton = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.metadataGroupBox = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox();
            this.activeMetadataInfoLabel = new System.Windows.Forms.Label();
            this.assignMetadataButton = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.disableMetadataButton = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.activeMetadataLabel = new System.Windows.Forms.Label();
            this.openMetadataToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.disableMetadateToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.assignMetadataToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.activeMetadataInfoToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.metadataGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // activeMetadataTitleLabel
            // 
            resources.ApplyResources(this.activeMetadataTitleLabel, "activeMetadataTitleLabel");
            this.activeMetadataTitleLabel.Name = "activeMetadataTitleLabel";
            // 
            // openMetadataButton
            // 
            resources.ApplyResources(this.openMetadataButton, "openMetadataButton");
            this.openMetadataButton.Name = "openMetadataButton";
            this.openMetadataToolTip.SetToolTip(this.openMetadataButton, resources.GetString("openMetadataButton.ToolTip"));
            this.openMetadataButton.Click += new System.EventHandler(this.openMetadataButton_Click);
            // 
            // metadataGroupBox
            // 
            this.metadataGroupBox.Controls.Add(this.activeMetadataInfoLabel);
            this.metadataGroupBox.Controls.Add(this.assignMetadataButton);
            this.metadataGroupBox.Controls.Add(this.disableMetadataButton);
            this.metadataGroupBox.Controls.Add(this.activeMetadataLabel);
            this.metadataGroupBox.Controls.Add(this.activeMetadataTitleLabel);
            this.metadataGroupBox.Controls.Add(this.openMetadataButton);
            resources.ApplyResources(this.metadataGroupBox, "metadataGroupBox");
            this.metadataGroupBox.Name = "metadataGroupBox";
            this.metadataGroupBox.TabStop = false;
            // 
            // activeMetadataInfoLabel
            // 
            resources.ApplyResources(this.activeMetadataInfoLabel, "activeMetadataInfoLabel");
            this.activeMetadataInfoLabel.Name = "activeMetadataInfoLabel";
            this.activeMetadataInfoToolTip.SetToolTip(this.activeMetadataInfoLabel, resources.GetString("activeMetadataInfoLabel.ToolTip"));
            this.activeMetadataInfoLabel.Click += new System.EventHandler(this.activeMetadataInfoLabel_Click);
            // 
            // assignMetadataButton
            // 
            resources.ApplyResources(this.assignMetadataButton, "assignMetadataButton");
            this.assignMetadataButton.Name = "assignMetadataButton";
            this.assignMetadataToolTip.SetToolTip(this.assignMetadataButton, resources.GetString("assignMetadataButton.ToolTip"));
            this.assignMetadataButton.Click += new System.EventHandler(this.assignMetadataButton_Click);
            // 
            // disableMetadataButton
            // 
            resources.ApplyResources(this.disableMetadataButton, "disableMetadataButton");
            this.disableMetadataButton.Name = "disableMetadataButton";
            this.disableMetadateToolTip.SetToolTip(this.disableMetadataButton, resources.GetString("disableMetadataButton.ToolTip"));
            this.disableMetadataButton.Click += new System.EventHandler(this.disableMetadataButton_Click);
            // 
            // activeMetadataLabel
            // 
            resources.ApplyResources(this.activeMetadataLabel, "activeMetadataLabel");
            this.activeMetadataLabel.ForeColor = System.Drawing.Color.Green;
            this.activeMetadataLabel.Name = "activeMetadataLabel";
            // 
            // DocumentFlyInMetadata
            // 
            this.Controls.Add(this.metadataGroupBox);
            this.Fill = true;
            this.FlyInHeight = 500;
            this.Name = "DocumentFlyInMetadata";
            resources.ApplyResources(this, "$this");
            this.metadataGroupBox.ResumeLayout(false);
            this.metadataGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private AcMapThemedLabel activeMetadataTitleLabel;
        private AcMapThemedButton openMetadataButton;
        private AcMapThemedGroupBox metadataGroupBox;
        private System.Windows.Forms.Label activeMetadataLabel;
        private AcMapThemedButton assignMetadataButton;
        private AcMapThemedButton disableMetadataButton;
        private System.Windows.Forms.ToolTip openMetadataToolTip;
        private System.Windows.Forms.ToolTip disableMetadateToolTip;
        private System.Windows.Forms.ToolTip assignMetadataToolTip;
        private System.Windows.Forms.Label activeMetadataInfoLabel;
        private System.Windows.Forms.ToolTip activeMetadataInfoToolTip;
    }
}
