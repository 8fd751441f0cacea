namespace BELDERIX.IM.CH.JobCheckers
{
    partial class JobCheckersAdminPage 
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobCheckersAdminPage));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.LblTopics = new System.Windows.Forms.Label();
            this.TreeTopics = new System.Windows.Forms.TreeView();
            this.ImgLstTreeTopics = new System.Windows.Forms.ImageList(this.components);
            this.LblCheckers = new System.Windows.Forms.Label();
            this.TreeCheckers = new System.Windows.Forms.TreeView();
            this.GrpBxJobCheckers = new System.Windows.Forms.GroupBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tSLblJobStates = new System.Windows.Forms.ToolStripLabel();
            this.tSCmbBxJobStates = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tSBrnRefresh = new System.Windows.Forms.ToolStripButton();
            this.tSBrnImport = new System.Windows.Forms.ToolStripButton();
            this.tSBrnExport = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.GrpBxJobCheckers.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.LblTopics);
            this.splitContainer1.Panel1.Controls.Add(this.TreeTopics);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.LblCheckers);
            this.splitContainer1.Panel2.Controls.Add(this.TreeCheckers);
            // 
            // LblTopics
            // 
            resources.ApplyResources(this.LblTopics, "LblTopics");
            this.LblTopics.Name = "LblTopics";
            // 
            // TreeTopics
            // 
            resources.ApplyResources(this.TreeTopics, "TreeTopics");
            this.TreeTopics.HideSelection = false;
            this.TreeTopics.ImageList = this.ImgLstTreeTopics;
            this.TreeTopics.Name = "TreeTopics";
            this.TreeTopics.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeTopics_AfterSelect);
            // 
            // ImgLstTreeTopics
            // 
            this.ImgLstTreeTopics.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImgLstTreeTopics.ImageStream")));
            this.ImgLstTreeTopics.TransparentColor = System.Drawing.Color.Transparent;
            this.ImgLstTreeTopics.Images.SetKeyName(0, "Topic.ico");
            // 
            // LblCheckers
            // 
            resources.ApplyResources(this.LblCheckers, "LblCheckers");
            this.LblCheckers.Name = "LblCheckers";
            // 
            // TreeCheckers
            // 
            resources.ApplyResources(this.TreeCheckers, "TreeCheckers");
            this.TreeCheckers.CheckBoxes = true;
            this.TreeCheckers.HideSelection = false;
            this.TreeCheckers.Name = "TreeCheckers";
            this.TreeCheckers.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TreeCheckers_AfterCheck);
            // 
            // GrpBxJobCheckers
            // 
            resources.ApplyResources(this.GrpBxJobCheckers, "GrpBxJobCheckers");
            this.GrpBxJobCheckers.Controls.Add(this.toolStrip1);
            this.GrpBxJobCheckers.Controls.Add(this.splitContainer1);
            this.GrpBxJobCheckers.Name = "GrpBxJobCheckers";
            this.GrpBxJobCheckers.TabStop = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSLblJobStates,
            this.tSCmbBxJobStates,
            this.toolStripSeparator1,
            this.tSBrnRefresh,
            this.tSBrnImport,
            this.tSBrnExport});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tSLblJobStates
            // 
            this.tSLblJobStates.Name = "tSLblJobStates";
            resources.ApplyResources(this.tSLblJobStates, "tSLblJobStates");
            // 
            // tSCmbBxJobStates
            // 
            this.tSCmbBxJobStates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tSCmbBxJobStates.Name = "tSCmbBxJobStates";
            resources.ApplyResources(this.tSCmbBxJobStates, "tSCmbBxJobStates");
            this.tSCmbBxJobStates.SelectedIndexChanged += new System.EventHandler(this.tSCmbBxJobStates_SelectedIndexChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tSBrnRefresh
            // 
            this.tSBrnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tSBrnRefresh, "tSBrnRefresh");
            this.tSBrnRefresh.Name = "tSBrnRefresh";
            this.tSBrnRefresh.Click += new System.EventHandler(this.tSBrnRefresh_Click);
            // 
            // tSBrnImport
            // 
            this.tSBrnImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tSBrnImport, "tSBrnImport");
            this.tSBrnImport.Name = "tSBrnImport";
            this.tSBrnImport.Click += new System.EventHandler(this.tSBrnImport_Click);
            // 
            // tSBrnExport
            // 
            this.tSBrnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tSBrnExport, "tSBrnExport");
            this.tSBrnExport.Name = "tSBrnExport";
            this.tSBrnExport.Click += new System.EventHandler(this.tSBrnExport_Click);
            // 
            // JobCheckersAdminPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GrpBxJobCheckers);
            this.Name = "JobCheckersAdminPage";
            this.ActivatedFirstTime += new System.EventHandler(this.JobStateChangeCheckerAdminPage_ActivatedFirstTime);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.GrpBxJobCheckers.ResumeLayout(false);
            this.GrpBxJobCheckers.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label LblTopics;
        private System.Windows.Forms.TreeView TreeTopics;
        private System.Windows.Forms.Label LblCheckers;
        private System.Windows.Forms.TreeView TreeCheckers;
        private System.Windows.Forms.ImageList ImgLstTreeTopics;
        private System.Windows.Forms.GroupBox GrpBxJobCheckers;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel tSLblJobStates;
        private System.Windows.Forms.ToolStripComboBox tSCmbBxJobStates;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tSBrnRefresh;
        private System.Windows.Forms.ToolStripButton tSBrnImport;
        private System.Windows.Forms.ToolStripButton tSBrnExport;
    }
}
