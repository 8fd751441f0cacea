namespace BELDERIX.IM.JobTools.JobCheckers.UI
{
    partial class CheckerResultForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BELDERIX.IM.JobTools.JobCheckers.UI.CheckerResultForm));
            this.CheckerResultCtrl = new Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.FeatureExplorerUserControl();
            this.BtnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CheckerResultCtrl
            // 
            resources.ApplyResources(this.CheckerResultCtrl, "CheckerResultCtrl");
            this.CheckerResultCtrl.Controller = null;
            this.CheckerResultCtrl.Name = "CheckerResultCtrl";
            this.CheckerResultCtrl.ShowZoomOnClickButton = true;
            // 
            // BtnClose
            // 
            resources.ApplyResources(this.BtnClose, "BtnClose");
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // CheckerResultForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.CheckerResultCtrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "CheckerResultForm";
            this.ResumeLayout(false);

        }

        #endregion

        public Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.FeatureExplorerUserControl CheckerResultCtrl;
        private System.Windows.Forms.Button BtnClose;
    }
}
