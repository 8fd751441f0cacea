// ReSharper disable All
namespace BELDERIX.LM.AG.Kantonskit.Options
{
    partial class DocOptionsKKSettings
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocOptionsKKSettings));
            this.piBo_Banner = new System.Windows.Forms.PictureBox();
            this.grBo_JobMapRenderer = new System.Windows.Forms.GroupBox();
            this.btn_ChoosJMRFile = new System.Windows.Forms.Button();
            this.txtBo_JobMap_Path = new System.Windows.Forms.TextBox();
            this.lbl_JobMap_Repository = new System.Windows.Forms.Label();
            this.grBo_EGRID_Prefix = new System.Windows.Forms.GroupBox();
            this.txBo_EGRID_max = new System.Windows.Forms.TextBox();
            this.lbl_EGRID_Show = new System.Windows.Forms.Label();
            this.txBo_EGRID_Prefix = new System.Windows.Forms.TextBox();
            this.lbl_EGRID_max = new System.Windows.Forms.Label();
            this.txBo_EGRID_min = new System.Windows.Forms.TextBox();
            this.lbl_EGRID_Prefix = new System.Windows.Forms.Label();
            this.lbl_EGRID_min = new System.Windows.Forms.Label();
            this.grBo_AVGBS_Sender = new System.Windows.Forms.GroupBox();
            this.lbl_AVGBS_Sender = new System.Windows.Forms.Label();
            this.txBo_AVGBS_Sender = new System.Windows.Forms.TextBox();
            this.lbl_dialog_title = new System.Windows.Forms.Label();
            this.opFileDia_ChooseJobMapRenderer = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.piBo_Banner)).BeginInit();
            this.grBo_JobMapRenderer.SuspendLayout();
            this.grBo_EGRID_Prefix.SuspendLayout();
            this.grBo_AVGBS_Sender.SuspendLayout();
            this.SuspendLayout();
            // 
            // piBo_Banner
            // 
            resources.ApplyResources(this.piBo_Banner, "piBo_Banner");
            this.piBo_Banner.Name = "piBo_Banner";
            this.piBo_Banner.TabStop = false;
            // 
            // grBo_JobMapRenderer
            // 
            this.grBo_JobMapRenderer.Controls.Add(this.btn_ChoosJMRFile);
            this.grBo_JobMapRenderer.Controls.Add(this.txtBo_JobMap_Path);
            this.grBo_JobMapRenderer.Controls.Add(this.lbl_JobMap_Repository);
            resources.ApplyResources(this.grBo_JobMapRenderer, "grBo_JobMapRenderer");
            this.grBo_JobMapRenderer.Name = "grBo_JobMapRenderer";
            this.grBo_JobMapRenderer.TabStop = false;
            // 
            // btn_ChoosJMRFile
            // 
            resources.ApplyResources(this.btn_ChoosJMRFile, "btn_ChoosJMRFile");
            this.btn_ChoosJMRFile.Name = "btn_ChoosJMRFile";
            this.btn_ChoosJMRFile.UseVisualStyleBackColor = true;
            this.btn_ChoosJMRFile.Click += new System.EventHandler(this.btn_ChoosJMRFile_Click);
            // 
            // txtBo_JobMap_Path
            // 
            resources.ApplyResources(this.txtBo_JobMap_Path, "txtBo_JobMap_Path");
            this.txtBo_JobMap_Path.Name = "txtBo_JobMap_Path";
            // 
            // lbl_JobMap_Repository
            // 
            resources.ApplyResources(this.lbl_JobMap_Repository, "lbl_JobMap_Repository");
            this.lbl_JobMap_Repository.Name = "lbl_JobMap_Repository";
            // 
            // grBo_EGRID_Prefix
            // 
            this.grBo_EGRID_Prefix.Controls.Add(this.txBo_EGRID_max);
            this.grBo_EGRID_Prefix.Controls.Add(this.lbl_EGRID_Show);
            this.grBo_EGRID_Prefix.Controls.Add(this.txBo_EGRID_Prefix);
            this.grBo_EGRID_Prefix.Controls.Add(this.lbl_EGRID_max);
            this.grBo_EGRID_Prefix.Controls.Add(this.txBo_EGRID_min);
            this.grBo_EGRID_Prefix.Controls.Add(this.lbl_EGRID_Prefix);
            this.grBo_EGRID_Prefix.Controls.Add(this.lbl_EGRID_min);
            resources.ApplyResources(this.grBo_EGRID_Prefix, "grBo_EGRID_Prefix");
            this.grBo_EGRID_Prefix.Name = "grBo_EGRID_Prefix";
            this.grBo_EGRID_Prefix.TabStop = false;
            // 
            // txBo_EGRID_max
            // 
            resources.ApplyResources(this.txBo_EGRID_max, "txBo_EGRID_max");
            this.txBo_EGRID_max.Name = "txBo_EGRID_max";
            // 
            // lbl_EGRID_Show
            // 
            resources.ApplyResources(this.lbl_EGRID_Show, "lbl_EGRID_Show");
            this.lbl_EGRID_Show.Name = "lbl_EGRID_Show";
            // 
            // txBo_EGRID_Prefix
            // 
            resources.ApplyResources(this.txBo_EGRID_Prefix, "txBo_EGRID_Prefix");
            this.txBo_EGRID_Prefix.Name = "txBo_EGRID_Prefix";
            // 
            // lbl_EGRID_max
            // 
            resources.ApplyResources(this.lbl_EGRID_max, "lbl_EGRID_max");
            this.lbl_EGRID_max.Name = "lbl_EGRID_max";
            // 
            // txBo_EGRID_min
            // 
            resources.ApplyResources(this.txBo_EGRID_min, "txBo_EGRID_min");
            this.txBo_EGRID_min.Name = "txBo_EGRID_min";
            // 
            // lbl_EGRID_Prefix
            // 
            resources.ApplyResources(this.lbl_EGRID_Prefix, "lbl_EGRID_Prefix");
            this.lbl_EGRID_Prefix.Name = "lbl_EGRID_Prefix";
            // 
            // lbl_EGRID_min
            // 
            resources.ApplyResources(this.lbl_EGRID_min, "lbl_EGRID_min");
            this.lbl_EGRID_min.Name = "lbl_EGRID_min";
            // 
            // grBo_AVGBS_Sender
            // 
            this.grBo_AVGBS_Sender.Controls.Add(this.lbl_AVGBS_Sender);
            this.grBo_AVGBS_Sender.Controls.Add(this.txBo_AVGBS_Sender);
            resources.ApplyResources(this.grBo_AVGBS_Sender, "grBo_AVGBS_Sender");
            this.grBo_AVGBS_Sender.Name = "grBo_AVGBS_Sender";
            this.grBo_AVGBS_Sender.TabStop = false;
            // 
            // lbl_AVGBS_Sender
            // 
            resources.ApplyResources(this.lbl_AVGBS_Sender, "lbl_AVGBS_Sender");
            this.lbl_AVGBS_Sender.Name = "lbl_AVGBS_Sender";
            // 
            // txBo_AVGBS_Sender
            // 
            resources.ApplyResources(this.txBo_AVGBS_Sender, "txBo_AVGBS_Sender");
            this.txBo_AVGBS_Sender.Name = "txBo_AVGBS_Sender";
            // 
            // lbl_dialog_title
            // 
            resources.ApplyResources(this.lbl_dialog_title, "lbl_dialog_title");
            this.lbl_dialog_title.ForeColor = System.Drawing.Color.DarkTurquoise;
            this.lbl_dialog_title.Name = "lbl_dialog_title";
            // 
            // opFileDia_ChooseJobMapRenderer
            // 
            resources.ApplyResources(this.opFileDia_ChooseJobMapRenderer, "opFileDia_ChooseJobMapRenderer");
            // 
            // DocOptionsKKSettings
            // 
            this.Controls.Add(this.piBo_Banner);
            this.Controls.Add(this.grBo_JobMapRenderer);
            this.Controls.Add(this.grBo_AVGBS_Sender);
            this.Controls.Add(this.grBo_EGRID_Prefix);
            this.Controls.Add(this.lbl_dialog_title);
            this.Name = "DocOptionsKKSettings";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.DocumentOptionPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.piBo_Banner)).EndInit();
            this.grBo_JobMapRenderer.ResumeLayout(false);
            this.grBo_JobMapRenderer.PerformLayout();
            this.grBo_EGRID_Prefix.ResumeLayout(false);
            this.grBo_EGRID_Prefix.PerformLayout();
            this.grBo_AVGBS_Sender.ResumeLayout(false);
            this.grBo_AVGBS_Sender.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox piBo_Banner;
        private System.Windows.Forms.GroupBox grBo_JobMapRenderer;
        private System.Windows.Forms.Label lbl_JobMap_Repository;
        private System.Windows.Forms.TextBox txtBo_JobMap_Path;
        private System.Windows.Forms.GroupBox grBo_EGRID_Prefix;
        private System.Windows.Forms.Label lbl_EGRID_Show;
        private System.Windows.Forms.TextBox txBo_EGRID_Prefix;
        private System.Windows.Forms.GroupBox grBo_AVGBS_Sender;
        private System.Windows.Forms.Label lbl_AVGBS_Sender;
        private System.Windows.Forms.TextBox txBo_AVGBS_Sender;
        private System.Windows.Forms.Label lbl_EGRID_max;
        private System.Windows.Forms.TextBox txBo_EGRID_min;
        private System.Windows.Forms.TextBox txBo_EGRID_max;
        private System.Windows.Forms.Label lbl_EGRID_Prefix;
        private System.Windows.Forms.Label lbl_EGRID_min;
        private System.Windows.Forms.Label lbl_dialog_title;
        private System.Windows.Forms.Button btn_ChoosJMRFile;
        private System.Windows.Forms.OpenFileDialog opFileDia_ChooseJobMapRenderer;
    }
}
