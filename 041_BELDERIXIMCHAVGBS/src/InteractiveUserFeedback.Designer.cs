namespace BELDERIX.IM.CH.AVGBS
{
    partial class InteractiveUserFeedback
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InteractiveUserFeedback));
            this.PrgrsBar = new System.Windows.Forms.ProgressBar();
            this.LblProgress = new System.Windows.Forms.Label();
            this.LblDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // PrgrsBar
            // 
            this.PrgrsBar.AccessibleDescription = null;
            this.PrgrsBar.AccessibleName = null;
            resources.ApplyResources(this.PrgrsBar, "PrgrsBar");
            this.PrgrsBar.BackgroundImage = null;
            this.PrgrsBar.Font = null;
            this.PrgrsBar.Name = "PrgrsBar";
            this.PrgrsBar.Step = 1;
            // 
            // LblProgress
            // 
            this.LblProgress.AccessibleDescription = null;
            this.LblProgress.AccessibleName = null;
            resources.ApplyResources(this.LblProgress, "LblProgress");
            this.LblProgress.Font = null;
            this.LblProgress.Name = "LblProgress";
            // 
            // LblDescription
            // 
            this.LblDescription.AccessibleDescription = null;
            this.LblDescription.AccessibleName = null;
            resources.ApplyResources(this.LblDescription, "LblDescription");
            this.LblDescription.Font = null;
            this.LblDescription.Name = "LblDescription";
            // 
            // InteractiveUserFeedback
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Controls.Add(this.LblDescription);
            this.Controls.Add(this.LblProgress);
            this.Controls.Add(this.PrgrsBar);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = null;
            this.Name = "InteractiveUserFeedback";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ProgressBar PrgrsBar;
        private System.Windows.Forms.Label LblProgress;
        private System.Windows.Forms.Label LblDescription;
    }
}
