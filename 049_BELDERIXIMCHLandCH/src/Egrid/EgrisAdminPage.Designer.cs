namespace BELDERIX.IM.CH.LandCH.Egrid
{
    partial class EgrisAdminPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EgrisAdminPage));
            this.lbl_title_prefix = new System.Windows.Forms.Label();
            this.lbl_title_minrange = new System.Windows.Forms.Label();
            this.lbl_title_maxrange = new System.Windows.Forms.Label();
            this.txtbo_egris_prefix = new System.Windows.Forms.TextBox();
            this.txtbo_egris_minrange = new System.Windows.Forms.TextBox();
            this.txtbo_egris_maxrange = new System.Windows.Forms.TextBox();
            this.lbl_title_where = new System.Windows.Forms.Label();
            this.BtnSave = new System.Windows.Forms.Button();
            this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.txtbo_egris_WhereClause = new System.Windows.Forms.RichTextBox();
            this.GrpBxEgridSettings = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.GrpBxEgridSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_title_prefix
            // 
            resources.ApplyResources(this.lbl_title_prefix, "lbl_title_prefix");
            this.errProvider.SetError(this.lbl_title_prefix, resources.GetString("lbl_title_prefix.Error"));
            this.errProvider.SetIconAlignment(this.lbl_title_prefix, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbl_title_prefix.IconAlignment"))));
            this.errProvider.SetIconPadding(this.lbl_title_prefix, ((int)(resources.GetObject("lbl_title_prefix.IconPadding"))));
            this.lbl_title_prefix.Name = "lbl_title_prefix";
            // 
            // lbl_title_minrange
            // 
            resources.ApplyResources(this.lbl_title_minrange, "lbl_title_minrange");
            this.errProvider.SetError(this.lbl_title_minrange, resources.GetString("lbl_title_minrange.Error"));
            this.errProvider.SetIconAlignment(this.lbl_title_minrange, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbl_title_minrange.IconAlignment"))));
            this.errProvider.SetIconPadding(this.lbl_title_minrange, ((int)(resources.GetObject("lbl_title_minrange.IconPadding"))));
            this.lbl_title_minrange.Name = "lbl_title_minrange";
            // 
            // lbl_title_maxrange
            // 
            resources.ApplyResources(this.lbl_title_maxrange, "lbl_title_maxrange");
            this.errProvider.SetError(this.lbl_title_maxrange, resources.GetString("lbl_title_maxrange.Error"));
            this.errProvider.SetIconAlignment(this.lbl_title_maxrange, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbl_title_maxrange.IconAlignment"))));
            this.errProvider.SetIconPadding(this.lbl_title_maxrange, ((int)(resources.GetObject("lbl_title_maxrange.IconPadding"))));
            this.lbl_title_maxrange.Name = "lbl_title_maxrange";
            // 
            // txtbo_egris_prefix
            // 
            resources.ApplyResources(this.txtbo_egris_prefix, "txtbo_egris_prefix");
            this.errProvider.SetError(this.txtbo_egris_prefix, resources.GetString("txtbo_egris_prefix.Error"));
            this.errProvider.SetIconAlignment(this.txtbo_egris_prefix, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtbo_egris_prefix.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtbo_egris_prefix, ((int)(resources.GetObject("txtbo_egris_prefix.IconPadding"))));
            this.txtbo_egris_prefix.Name = "txtbo_egris_prefix";
            // 
            // txtbo_egris_minrange
            // 
            resources.ApplyResources(this.txtbo_egris_minrange, "txtbo_egris_minrange");
            this.errProvider.SetError(this.txtbo_egris_minrange, resources.GetString("txtbo_egris_minrange.Error"));
            this.errProvider.SetIconAlignment(this.txtbo_egris_minrange, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtbo_egris_minrange.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtbo_egris_minrange, ((int)(resources.GetObject("txtbo_egris_minrange.IconPadding"))));
            this.txtbo_egris_minrange.Name = "txtbo_egris_minrange";
            // 
            // txtbo_egris_maxrange
            // 
            resources.ApplyResources(this.txtbo_egris_maxrange, "txtbo_egris_maxrange");
            this.errProvider.SetError(this.txtbo_egris_maxrange, resources.GetString("txtbo_egris_maxrange.Error"));
            this.errProvider.SetIconAlignment(this.txtbo_egris_maxrange, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtbo_egris_maxrange.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtbo_egris_maxrange, ((int)(resources.GetObject("txtbo_egris_maxrange.IconPadding"))));
            this.txtbo_egris_maxrange.Name = "txtbo_egris_maxrange";
            // 
            // lbl_title_where
            // 
            resources.ApplyResources(this.lbl_title_where, "lbl_title_where");
            this.errProvider.SetError(this.lbl_title_where, resources.GetString("lbl_title_where.Error"));
            this.errProvider.SetIconAlignment(this.lbl_title_where, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbl_title_where.IconAlignment"))));
            this.errProvider.SetIconPadding(this.lbl_title_where, ((int)(resources.GetObject("lbl_title_where.IconPadding"))));
            this.lbl_title_where.Name = "lbl_title_where";
            // 
            // BtnSave
            // 
            resources.ApplyResources(this.BtnSave, "BtnSave");
            this.errProvider.SetError(this.BtnSave, resources.GetString("BtnSave.Error"));
            this.errProvider.SetIconAlignment(this.BtnSave, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("BtnSave.IconAlignment"))));
            this.errProvider.SetIconPadding(this.BtnSave, ((int)(resources.GetObject("BtnSave.IconPadding"))));
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.UseVisualStyleBackColor = true;
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // errProvider
            // 
            this.errProvider.ContainerControl = this;
            resources.ApplyResources(this.errProvider, "errProvider");
            // 
            // txtbo_egris_WhereClause
            // 
            resources.ApplyResources(this.txtbo_egris_WhereClause, "txtbo_egris_WhereClause");
            this.errProvider.SetError(this.txtbo_egris_WhereClause, resources.GetString("txtbo_egris_WhereClause.Error"));
            this.errProvider.SetIconAlignment(this.txtbo_egris_WhereClause, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtbo_egris_WhereClause.IconAlignment"))));
            this.errProvider.SetIconPadding(this.txtbo_egris_WhereClause, ((int)(resources.GetObject("txtbo_egris_WhereClause.IconPadding"))));
            this.txtbo_egris_WhereClause.Name = "txtbo_egris_WhereClause";
            // 
            // GrpBxEgridSettings
            // 
            resources.ApplyResources(this.GrpBxEgridSettings, "GrpBxEgridSettings");
            this.GrpBxEgridSettings.Controls.Add(this.txtbo_egris_prefix);
            this.GrpBxEgridSettings.Controls.Add(this.BtnSave);
            this.GrpBxEgridSettings.Controls.Add(this.txtbo_egris_WhereClause);
            this.GrpBxEgridSettings.Controls.Add(this.lbl_title_prefix);
            this.GrpBxEgridSettings.Controls.Add(this.lbl_title_minrange);
            this.GrpBxEgridSettings.Controls.Add(this.lbl_title_where);
            this.GrpBxEgridSettings.Controls.Add(this.txtbo_egris_minrange);
            this.GrpBxEgridSettings.Controls.Add(this.lbl_title_maxrange);
            this.GrpBxEgridSettings.Controls.Add(this.txtbo_egris_maxrange);
            this.errProvider.SetError(this.GrpBxEgridSettings, resources.GetString("GrpBxEgridSettings.Error"));
            this.errProvider.SetIconAlignment(this.GrpBxEgridSettings, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("GrpBxEgridSettings.IconAlignment"))));
            this.errProvider.SetIconPadding(this.GrpBxEgridSettings, ((int)(resources.GetObject("GrpBxEgridSettings.IconPadding"))));
            this.GrpBxEgridSettings.Name = "GrpBxEgridSettings";
            this.GrpBxEgridSettings.TabStop = false;
            // 
            // EgrisAdminPage
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.GrpBxEgridSettings);
            this.errProvider.SetError(this, resources.GetString("$this.Error"));
            this.errProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "EgrisAdminPage";
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.GrpBxEgridSettings.ResumeLayout(false);
            this.GrpBxEgridSettings.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label lbl_title_prefix;
        private System.Windows.Forms.Label lbl_title_minrange;
        private System.Windows.Forms.Label lbl_title_maxrange;
        private System.Windows.Forms.TextBox txtbo_egris_prefix;
        private System.Windows.Forms.TextBox txtbo_egris_minrange;
        private System.Windows.Forms.TextBox txtbo_egris_maxrange;
        private System.Windows.Forms.Label lbl_title_where;
        private System.Windows.Forms.Button BtnSave;
        private System.Windows.Forms.ErrorProvider errProvider;
        private System.Windows.Forms.RichTextBox txtbo_egris_WhereClause;
        private System.Windows.Forms.GroupBox GrpBxEgridSettings;
    }
}
