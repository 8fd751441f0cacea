namespace BELDERIX.IM.CH.LandCH.Info
{
    partial class InfoForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoForm));
            this.InfoListView = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // InfoListView
            // 
            resources.ApplyResources(this.InfoListView, "InfoListView");
            this.InfoListView.FullRowSelect = true;
            this.InfoListView.Name = "InfoListView";
            this.InfoListView.UseCompatibleStateImageBehavior = false;
            this.InfoListView.View = System.Windows.Forms.View.Details;
            // 
            // InfoForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.InfoListView);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InfoForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView InfoListView;
    }
}
