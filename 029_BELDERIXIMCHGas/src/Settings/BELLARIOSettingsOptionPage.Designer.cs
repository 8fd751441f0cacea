namespace BELDERIX.IM.CH.Gas.Settings
{
    partial class BELLARIOSettingsOptionPage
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

        #region Komponenten-Designer generierter Code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BELLARIOSettingsOptionPage));
            this.piBo_Banner = new System.Windows.Forms.PictureBox();
            this.lbl_dialog_title = new System.Windows.Forms.Label();
            this.grBo_Spread = new System.Windows.Forms.GroupBox();
            this.lbl_unit_snapRadius = new System.Windows.Forms.Label();
            this.lbl_unit_spreadDistance = new System.Windows.Forms.Label();
            this.SnapRadius = new System.Windows.Forms.TextBox();
            this.lbl_snapRadius = new System.Windows.Forms.Label();
            this.SpreadDistance = new System.Windows.Forms.TextBox();
            this.lbl_spreadDistance = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.piBo_Banner)).BeginInit();
            this.grBo_Spread.SuspendLayout();
            this.SuspendLayout();
            // 
            // piBo_Banner
            // 
            resources.ApplyResources(this.piBo_Banner, "piBo_Banner");
            this.piBo_Banner.Name = "piBo_Banner";
            this.piBo_Banner.TabStop = false;
            // 
            // lbl_dialog_title
            // 
            resources.ApplyResources(this.lbl_dialog_title, "lbl_dialog_title");
            this.lbl_dialog_title.ForeColor = System.Drawing.Color.DarkTurquoise;
            this.lbl_dialog_title.Name = "lbl_dialog_title";
            // 
            // grBo_Spread
            // 
            this.grBo_Spread.Controls.Add(this.lbl_unit_snapRadius);
            this.grBo_Spread.Controls.Add(this.lbl_unit_spreadDistance);
            this.grBo_Spread.Controls.Add(this.SnapRadius);
            this.grBo_Spread.Controls.Add(this.lbl_snapRadius);
            this.grBo_Spread.Controls.Add(this.SpreadDistance);
            this.grBo_Spread.Controls.Add(this.lbl_spreadDistance);
            this.grBo_Spread.ForeColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.grBo_Spread, "grBo_Spread");
            this.grBo_Spread.Name = "grBo_Spread";
            this.grBo_Spread.TabStop = false;
            // 
            // lbl_unit_snapRadius
            // 
            resources.ApplyResources(this.lbl_unit_snapRadius, "lbl_unit_snapRadius");
            this.lbl_unit_snapRadius.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_unit_snapRadius.Name = "lbl_unit_snapRadius";
            // 
            // lbl_unit_spreadDistance
            // 
            resources.ApplyResources(this.lbl_unit_spreadDistance, "lbl_unit_spreadDistance");
            this.lbl_unit_spreadDistance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_unit_spreadDistance.Name = "lbl_unit_spreadDistance";
            // 
            // SnapRadius
            // 
            resources.ApplyResources(this.SnapRadius, "SnapRadius");
            this.SnapRadius.Name = "SnapRadius";
            this.SnapRadius.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SnapRadius_KeyPress);
            // 
            // lbl_snapRadius
            // 
            resources.ApplyResources(this.lbl_snapRadius, "lbl_snapRadius");
            this.lbl_snapRadius.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_snapRadius.Name = "lbl_snapRadius";
            // 
            // SpreadDistance
            // 
            resources.ApplyResources(this.SpreadDistance, "SpreadDistance");
            this.SpreadDistance.Name = "SpreadDistance";
            this.SpreadDistance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SpreadDistance_KeyPress);
            // 
            // lbl_spreadDistance
            // 
            resources.ApplyResources(this.lbl_spreadDistance, "lbl_spreadDistance");
            this.lbl_spreadDistance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_spreadDistance.Name = "lbl_spreadDistance";
            // 
            // GBWASettingsOptionPage
            // 
            this.Controls.Add(this.grBo_Spread);
            this.Controls.Add(this.lbl_dialog_title);
            this.Controls.Add(this.piBo_Banner);
            this.Name = "GBWASettingsOptionPage";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.piBo_Banner)).EndInit();
            this.grBo_Spread.ResumeLayout(false);
            this.grBo_Spread.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox piBo_Banner;
        private System.Windows.Forms.Label lbl_dialog_title;
        private System.Windows.Forms.GroupBox grBo_Spread;
        private System.Windows.Forms.Label lbl_unit_snapRadius;
        private System.Windows.Forms.Label lbl_unit_spreadDistance;
        private System.Windows.Forms.TextBox SnapRadius;
        private System.Windows.Forms.Label lbl_snapRadius;
        private System.Windows.Forms.TextBox SpreadDistance;
        private System.Windows.Forms.Label lbl_spreadDistance;
    }
}
