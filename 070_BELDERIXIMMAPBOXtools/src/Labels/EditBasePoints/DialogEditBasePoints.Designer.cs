namespace BELDERIX.IM.MAP.BOXtools.Labels.EditBasePoints
{
    partial class DialogEditBasePoints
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogEditBasePoints));
            this.btnApply = new System.Windows.Forms.Button();
            this.btnAbort = new System.Windows.Forms.Button();
            this.pbxAlignment = new System.Windows.Forms.PictureBox();
            this.panelAlignment = new System.Windows.Forms.Panel();
            this.lblCenter = new System.Windows.Forms.Label();
            this.lblHalfline = new System.Windows.Forms.Label();
            this.lblTop = new System.Windows.Forms.Label();
            this.lblCapline = new System.Windows.Forms.Label();
            this.lblBaseline = new System.Windows.Forms.Label();
            this.lblBottom = new System.Windows.Forms.Label();
            this.lblRight = new System.Windows.Forms.Label();
            this.lblLeft = new System.Windows.Forms.Label();
            this.rbtnRightBottom = new System.Windows.Forms.RadioButton();
            this.rbtnRightBaseline = new System.Windows.Forms.RadioButton();
            this.rbtnRightHalfline = new System.Windows.Forms.RadioButton();
            this.rbtnRightCapline = new System.Windows.Forms.RadioButton();
            this.rbtnRightTop = new System.Windows.Forms.RadioButton();
            this.rbtnCenterBottom = new System.Windows.Forms.RadioButton();
            this.rbtnCenterBaseline = new System.Windows.Forms.RadioButton();
            this.rbtnCenterHalfline = new System.Windows.Forms.RadioButton();
            this.rbtnCenterCapline = new System.Windows.Forms.RadioButton();
            this.rbtnCenterTop = new System.Windows.Forms.RadioButton();
            this.rbtnLeftBottom = new System.Windows.Forms.RadioButton();
            this.rbtnLeftBaseline = new System.Windows.Forms.RadioButton();
            this.rbtnLeftHalfline = new System.Windows.Forms.RadioButton();
            this.rbtnLeftCapline = new System.Windows.Forms.RadioButton();
            this.rbtnLeftTop = new System.Windows.Forms.RadioButton();
            this.tvSelectedLabels = new System.Windows.Forms.TreeView();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbxAlignment)).BeginInit();
            this.panelAlignment.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.Text = global::BELDERIX.IM.MAP.BOXtools.Properties.Resources.DialogEditLabelDef_ApplyButtonText;
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Text = global::BELDERIX.IM.MAP.BOXtools.Properties.Resources.DialogEditLabelDef_CancelButtonText;
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // pbxAlignment
            // 
            resources.ApplyResources(this.pbxAlignment, "pbxAlignment");
            this.pbxAlignment.Name = "pbxAlignment";
            this.pbxAlignment.TabStop = false;
            // 
            // panelAlignment
            // 
            resources.ApplyResources(this.panelAlignment, "panelAlignment");
            this.panelAlignment.Controls.Add(this.lblCenter);
            this.panelAlignment.Controls.Add(this.lblHalfline);
            this.panelAlignment.Controls.Add(this.lblTop);
            this.panelAlignment.Controls.Add(this.lblCapline);
            this.panelAlignment.Controls.Add(this.lblBaseline);
            this.panelAlignment.Controls.Add(this.lblBottom);
            this.panelAlignment.Controls.Add(this.lblRight);
            this.panelAlignment.Controls.Add(this.lblLeft);
            this.panelAlignment.Controls.Add(this.rbtnRightBottom);
            this.panelAlignment.Controls.Add(this.rbtnRightBaseline);
            this.panelAlignment.Controls.Add(this.rbtnRightHalfline);
            this.panelAlignment.Controls.Add(this.rbtnRightCapline);
            this.panelAlignment.Controls.Add(this.rbtnRightTop);
            this.panelAlignment.Controls.Add(this.rbtnCenterBottom);
            this.panelAlignment.Controls.Add(this.rbtnCenterBaseline);
            this.panelAlignment.Controls.Add(this.rbtnCenterHalfline);
            this.panelAlignment.Controls.Add(this.rbtnCenterCapline);
            this.panelAlignment.Controls.Add(this.rbtnCenterTop);
            this.panelAlignment.Controls.Add(this.rbtnLeftBottom);
            this.panelAlignment.Controls.Add(this.rbtnLeftBaseline);
            this.panelAlignment.Controls.Add(this.rbtnLeftHalfline);
            this.panelAlignment.Controls.Add(this.rbtnLeftCapline);
            this.panelAlignment.Controls.Add(this.rbtnLeftTop);
            this.panelAlignment.Controls.Add(this.pbxAlignment);
            this.panelAlignment.Name = "panelAlignment";
            // 
            // lblCenter
            // 
            resources.ApplyResources(this.lblCenter, "lblCenter");
            this.lblCenter.BackColor = System.Drawing.Color.Transparent;
            this.lblCenter.ForeColor = System.Drawing.Color.FromArgb(255, 92, 92);
            this.lblCenter.Name = "lblCenter";
            // 
            // lblHalfline
            // 
            resources.ApplyResources(this.lblHalfline, "lblHalfline");
            this.lblHalfline.BackColor = System.Drawing.Color.Transparent;
            this.lblHalfline.ForeColor = System.Drawing.Color.FromArgb(255, 92, 92);
            this.lblHalfline.Name = "lblHalfline";
            // 
            // lblTop
            // 
            resources.ApplyResources(this.lblTop, "lblTop");
            this.lblTop.BackColor = System.Drawing.Color.Transparent;
            this.lblTop.ForeColor = System.Drawing.Color.FromArgb(57, 179, 247);
            this.lblTop.Name = "lblTop";
            // 
            // lblCapline
            // 
            resources.ApplyResources(this.lblCapline, "lblCapline");
            this.lblCapline.BackColor = System.Drawing.Color.Transparent;
            this.lblCapline.ForeColor = System.Drawing.Color.FromArgb(57, 179, 247);
            this.lblCapline.Name = "lblCapline";
            // 
            // lblBaseline
            // 
            resources.ApplyResources(this.lblBaseline, "lblBaseline");
            this.lblBaseline.BackColor = System.Drawing.Color.Transparent;
            this.lblBaseline.ForeColor = System.Drawing.Color.FromArgb(57, 179, 247);
            this.lblBaseline.Name = "lblBaseline";
            // 
            // lblBottom
            // 
            resources.ApplyResources(this.lblBottom, "lblBottom");
            this.lblBottom.BackColor = System.Drawing.Color.Transparent;
            this.lblBottom.ForeColor = System.Drawing.Color.FromArgb(57, 179, 247);
            this.lblBottom.Name = "lblBottom";
            // 
            // lblRight
            // 
            resources.ApplyResources(this.lblRight, "lblRight");
            this.lblRight.BackColor = System.Drawing.Color.Transparent;
            this.lblRight.ForeColor = System.Drawing.Color.FromArgb(57, 179, 247);
            this.lblRight.Name = "lblRight";
            // 
            // lblLeft
            // 
            resources.ApplyResources(this.lblLeft, "lblLeft");
            this.lblLeft.BackColor = System.Drawing.Color.Transparent;
            this.lblLeft.ForeColor = System.Drawing.Color.FromArgb(57, 179, 247);
            this.lblLeft.Name = "lblLeft";
            // 
            // rbtnRightBottom
            // 
            resources.ApplyResources(this.rbtnRightBottom, "rbtnRightBottom");
            this.rbtnRightBottom.BackColor = System.Drawing.Color.Transparent;
            this.rbtnRightBottom.Name = "rbtnRightBottom";
            this.rbtnRightBottom.TabStop = true;
            this.rbtnRightBottom.UseVisualStyleBackColor = false;
            this.rbtnRightBottom.CheckedChanged += new System.EventHandler(this.rbtnRightBottom_CheckedChanged);
            // 
            // rbtnRightBaseline
            // 
            resources.ApplyResources(this.rbtnRightBaseline, "rbtnRightBaseline");
            this.rbtnRightBaseline.BackColor = System.Drawing.Color.Transparent;
            this.rbtnRightBaseline.Name = "rbtnRightBaseline";
            this.rbtnRightBaseline.TabStop = true;
            this.rbtnRightBaseline.UseVisualStyleBackColor = false;
            this.rbtnRightBaseline.CheckedChanged += new System.EventHandler(this.rbtnRightBaseline_CheckedChanged);
            // 
            // rbtnRightHalfline
            // 
            resources.ApplyResources(this.rbtnRightHalfline, "rbtnRightHalfline");
            this.rbtnRightHalfline.BackColor = System.Drawing.Color.Transparent;
            this.rbtnRightHalfline.Name = "rbtnRightHalfline";
            this.rbtnRightHalfline.TabStop = true;
            this.rbtnRightHalfline.UseVisualStyleBackColor = false;
            this.rbtnRightHalfline.CheckedChanged += new System.EventHandler(this.rbtnRightHalfline_CheckedChanged);
            // 
            // rbtnRightCapline
            // 
            resources.ApplyResources(this.rbtnRightCapline, "rbtnRightCapline");
            this.rbtnRightCapline.BackColor = System.Drawing.Color.Transparent;
            this.rbtnRightCapline.Name = "rbtnRightCapline";
            this.rbtnRightCapline.TabStop = true;
            this.rbtnRightCapline.UseVisualStyleBackColor = false;
            this.rbtnRightCapline.CheckedChanged += new System.EventHandler(this.rbtnRightCapline_CheckedChanged);
            // 
            // rbtnRightTop
            // 
            resources.ApplyResources(this.rbtnRightTop, "rbtnRightTop");
            this.rbtnRightTop.BackColor = System.Drawing.Color.Transparent;
            this.rbtnRightTop.Name = "rbtnRightTop";
            this.rbtnRightTop.TabStop = true;
            this.rbtnRightTop.UseVisualStyleBackColor = false;
            this.rbtnRightTop.CheckedChanged += new System.EventHandler(this.rbtnRightTop_CheckedChanged);
            // 
            // rbtnCenterBottom
            // 
            resources.ApplyResources(this.rbtnCenterBottom, "rbtnCenterBottom");
            this.rbtnCenterBottom.BackColor = System.Drawing.Color.Transparent;
            this.rbtnCenterBottom.Name = "rbtnCenterBottom";
            this.rbtnCenterBottom.TabStop = true;
            this.rbtnCenterBottom.UseVisualStyleBackColor = false;
            this.rbtnCenterBottom.CheckedChanged += new System.EventHandler(this.rbtnCenterBottom_CheckedChanged);
            // 
            // rbtnCenterBaseline
            // 
            resources.ApplyResources(this.rbtnCenterBaseline, "rbtnCenterBaseline");
            this.rbtnCenterBaseline.BackColor = System.Drawing.Color.Transparent;
            this.rbtnCenterBaseline.Name = "rbtnCenterBaseline";
            this.rbtnCenterBaseline.TabStop = true;
            this.rbtnCenterBaseline.UseVisualStyleBackColor = false;
            this.rbtnCenterBaseline.CheckedChanged += new System.EventHandler(this.rbtnCenterBaseline_CheckedChanged);
            // 
            // rbtnCenterHalfline
            // 
            resources.ApplyResources(this.rbtnCenterHalfline, "rbtnCenterHalfline");
            this.rbtnCenterHalfline.BackColor = System.Drawing.Color.Transparent;
            this.rbtnCenterHalfline.Name = "rbtnCenterHalfline";
            this.rbtnCenterHalfline.TabStop = true;
            this.rbtnCenterHalfline.UseVisualStyleBackColor = false;
            this.rbtnCenterHalfline.CheckedChanged += new System.EventHandler(this.rbtnCenterHalfline_CheckedChanged);
            // 
            // rbtnCenterCapline
            // 
            resources.ApplyResources(this.rbtnCenterCapline, "rbtnCenterCapline");
            this.rbtnCenterCapline.BackColor = System.Drawing.Color.Transparent;
            this.rbtnCenterCapline.Name = "rbtnCenterCapline";
            this.rbtnCenterCapline.TabStop = true;
            this.rbtnCenterCapline.UseVisualStyleBackColor = false;
            this.rbtnCenterCapline.CheckedChanged += new System.EventHandler(this.rbtnCenterCapline_CheckedChanged);
            // 
            // rbtnCenterTop
            // 
            resources.ApplyResources(this.rbtnCenterTop, "rbtnCenterTop");
            this.rbtnCenterTop.BackColor = System.Drawing.Color.Transparent;
            this.rbtnCenterTop.Name = "rbtnCenterTop";
            this.rbtnCenterTop.TabStop = true;
            this.rbtnCenterTop.UseVisualStyleBackColor = false;
            this.rbtnCenterTop.CheckedChanged += new System.EventHandler(this.rbtnCenterTop_CheckedChanged);
            // 
            // rbtnLeftBottom
            // 
            resources.ApplyResources(this.rbtnLeftBottom, "rbtnLeftBottom");
            this.rbtnLeftBottom.BackColor = System.Drawing.Color.Transparent;
            this.rbtnLeftBottom.Name = "rbtnLeftBottom";
            this.rbtnLeftBottom.TabStop = true;
            this.rbtnLeftBottom.UseVisualStyleBackColor = false;
            this.rbtnLeftBottom.CheckedChanged += new System.EventHandler(this.rbtnLeftBottom_CheckedChanged);
            // 
            // rbtnLeftBaseline
            // 
            resources.ApplyResources(this.rbtnLeftBaseline, "rbtnLeftBaseline");
            this.rbtnLeftBaseline.BackColor = System.Drawing.Color.Transparent;
            this.rbtnLeftBaseline.Name = "rbtnLeftBaseline";
            this.rbtnLeftBaseline.TabStop = true;
            this.rbtnLeftBaseline.UseVisualStyleBackColor = false;
            this.rbtnLeftBaseline.CheckedChanged += new System.EventHandler(this.rbtnLeftBaseline_CheckedChanged);
            // 
            // rbtnLeftHalfline
            // 
            resources.ApplyResources(this.rbtnLeftHalfline, "rbtnLeftHalfline");
            this.rbtnLeftHalfline.BackColor = System.Drawing.Color.Transparent;
            this.rbtnLeftHalfline.Name = "rbtnLeftHalfline";
            this.rbtnLeftHalfline.TabStop = true;
            this.rbtnLeftHalfline.UseVisualStyleBackColor = false;
            this.rbtnLeftHalfline.CheckedChanged += new System.EventHandler(this.rbtnLeftHalfline_CheckedChanged);
            // 
            // rbtnLeftCapline
            // 
            resources.ApplyResources(this.rbtnLeftCapline, "rbtnLeftCapline");
            this.rbtnLeftCapline.BackColor = System.Drawing.Color.Transparent;
            this.rbtnLeftCapline.Name = "rbtnLeftCapline";
            this.rbtnLeftCapline.TabStop = true;
            this.rbtnLeftCapline.UseVisualStyleBackColor = false;
            this.rbtnLeftCapline.CheckedChanged += new System.EventHandler(this.rbtnLeftCapline_CheckedChanged);
            // 
            // rbtnLeftTop
            // 
            resources.ApplyResources(this.rbtnLeftTop, "rbtnLeftTop");
            this.rbtnLeftTop.BackColor = System.Drawing.Color.Transparent;
            this.rbtnLeftTop.Name = "rbtnLeftTop";
            this.rbtnLeftTop.TabStop = true;
            this.rbtnLeftTop.UseVisualStyleBackColor = false;
            this.rbtnLeftTop.CheckedChanged += new System.EventHandler(this.rbtnLeftTop_CheckedChanged);
            // 
            // tvSelectedLabels
            // 
            resources.ApplyResources(this.tvSelectedLabels, "tvSelectedLabels");
            this.tvSelectedLabels.Name = "tvSelectedLabels";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // DialogEditBasePoints
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.tvSelectedLabels);
            this.Controls.Add(this.panelAlignment);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogEditBasePoints";
            this.Load += new System.EventHandler(this.DialogEditBasePoints_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbxAlignment)).EndInit();
            this.panelAlignment.ResumeLayout(false);
            this.panelAlignment.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.PictureBox pbxAlignment;
        private System.Windows.Forms.Panel panelAlignment;
        private System.Windows.Forms.RadioButton rbtnRightBottom;
        private System.Windows.Forms.RadioButton rbtnRightBaseline;
        private System.Windows.Forms.RadioButton rbtnRightHalfline;
        private System.Windows.Forms.RadioButton rbtnRightCapline;
        private System.Windows.Forms.RadioButton rbtnRightTop;
        private System.Windows.Forms.RadioButton rbtnCenterBottom;
        private System.Windows.Forms.RadioButton rbtnCenterBaseline;
        private System.Windows.Forms.RadioButton rbtnCenterHalfline;
        private System.Windows.Forms.RadioButton rbtnCenterCapline;
        private System.Windows.Forms.RadioButton rbtnCenterTop;
        private System.Windows.Forms.RadioButton rbtnLeftBottom;
        private System.Windows.Forms.RadioButton rbtnLeftBaseline;
        private System.Windows.Forms.RadioButton rbtnLeftHalfline;
        private System.Windows.Forms.RadioButton rbtnLeftCapline;
        private System.Windows.Forms.RadioButton rbtnLeftTop;
        private System.Windows.Forms.Label lblCenter;
        private System.Windows.Forms.Label lblHalfline;
        private System.Windows.Forms.Label lblTop;
        private System.Windows.Forms.Label lblCapline;
        private System.Windows.Forms.Label lblBaseline;
        private System.Windows.Forms.Label lblBottom;
        private System.Windows.Forms.Label lblRight;
        private System.Windows.Forms.Label lblLeft;
        private System.Windows.Forms.TreeView tvSelectedLabels;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;

        #endregion
    }
}
