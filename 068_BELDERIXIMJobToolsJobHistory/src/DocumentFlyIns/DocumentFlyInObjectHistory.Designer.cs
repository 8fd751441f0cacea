namespace BELDERIX.IM.JobTools.JobHistory.DocumentFlyIns
{
    /// <summary>
    /// The document flyin for object history
    /// </summary>
    partial class DocumentFlyInObjectHistory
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentFlyInObjectHistory));
            this.fidSearchTitleLabel = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
            this.ResultTreeView = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTreeViewMgd();
            this.searchButton = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.searchButtonToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.chooseInMapButton = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.chooseInMapButtonToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.navigationGroupBox = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox();
            this.searchFidTextBox = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox(true, null);
            this.searchFidTextBoxToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.navigationGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // fidSearchTitleLabel
            // 
            this.fidSearchTitleLabel.ForeColor = System.Drawing.Color.MediumTurquoise;
            resources.ApplyResources(this.fidSearchTitleLabel, "fidSearchTitleLabel");
            this.fidSearchTitleLabel.Name = "fidSearchTitleLabel";
            // 
            // ResultTreeView
            // 
            resources.ApplyResources(this.ResultTreeView, "ResultTreeView");
            this.ResultTreeView.Name = "ResultTreeView";
            // 
            // searchButton
            // 
            resources.ApplyResources(this.searchButton, "searchButton");
            this.searchButton.Name = "searchButton";
            this.searchButtonToolTip.SetToolTip(this.searchButton, resources.GetString("searchButton.ToolTip"));
            this.searchButton.Click += new System.EventHandler(this.Search_Click);
            // 
            // chooseInMapButton
            // 
            resources.ApplyResources(this.chooseInMapButton, "chooseInMapButton");
            this.chooseInMapButton.Name = "chooseInMapButton";
            this.chooseInMapButtonToolTip.SetToolTip(this.chooseInMapButton, resources.GetString("chooseInMapButton.ToolTip"));
            this.chooseInMapButton.Click += new System.EventHandler(this.ChooseInMap_Click);
            // 
            // navigationGroupBox
            // 
            this.navigationGroupBox.Controls.Add(this.fidSearchTitleLabel);
            this.navigationGroupBox.Controls.Add(this.chooseInMapButton);
            this.navigationGroupBox.Controls.Add(this.searchFidTextBox);
            this.navigationGroupBox.Controls.Add(this.searchButton);
            resources.ApplyResources(this.navigationGroupBox, "navigationGroupBox");
            this.navigationGroupBox.Name = "navigationGroupBox";
            this.navigationGroupBox.TabStop = false;
            // 
            // searchFidTextBox
            // 
            resources.ApplyResources(this.searchFidTextBox, "searchFidTextBox");
            this.searchFidTextBox.Name = "searchFidTextBox";
            this.searchFidTextBoxToolTip.SetToolTip(this.searchFidTextBox, resources.GetString("searchFidTextBox.ToolTip"));
            // 
            // Controls
            // 
            this.Controls.Add(this.ResultTreeView);
            this.Controls.Add(this.navigationGroupBox);
            this.Name = "DocumentFlyInObjectHistory";
            this.Fill = true;
            this.FlyInHeight = 500;
            resources.ApplyResources(this, "$this");
            this.navigationGroupBox.ResumeLayout(false);
            this.navigationGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel fidSearchTitleLabel;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTreeViewMgd ResultTreeView;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton searchButton;
        private System.Windows.Forms.ToolTip searchButtonToolTip;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton chooseInMapButton;
        private System.Windows.Forms.ToolTip chooseInMapButtonToolTip;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox navigationGroupBox;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox searchFidTextBox;
        private System.Windows.Forms.ToolTip searchFidTextBoxToolTip;
    }
}
