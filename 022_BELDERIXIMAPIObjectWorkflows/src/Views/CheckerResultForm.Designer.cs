namespace BELDERIX.IM.API.ObjectWorkflows.Views
{
    partial class CheckerResultForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.CheckerResultCtrl = new Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.FeatureExplorerUserControl();
            this.BtnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CheckerResultCtrl
            // 
            this.CheckerResultCtrl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.CheckerResultCtrl.Location = new System.Drawing.Point(0, 0);
            this.CheckerResultCtrl.Size = new System.Drawing.Size(384, 420);
            this.CheckerResultCtrl.Controller = null;
            this.CheckerResultCtrl.Name = "CheckerResultCtrl";
            this.CheckerResultCtrl.ShowZoomOnClickButton = true;
            // 
            // BtnClose
            // 
            this.BtnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BtnClose.Location = new System.Drawing.Point(297, 426);
            this.BtnClose.Size = new System.Drawing.Size(75, 23);
            this.BtnClose.Text = "Close";
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // CheckerResultForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 461);
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.CheckerResultCtrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "CheckerResultForm";
            this.Text = "Object Check Results";
            this.ResumeLayout(false);
        }

        #endregion

        public Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.FeatureExplorerUserControl CheckerResultCtrl;
        private System.Windows.Forms.Button BtnClose;
    }
}
