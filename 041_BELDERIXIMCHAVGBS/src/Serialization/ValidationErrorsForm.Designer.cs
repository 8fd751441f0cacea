namespace BELDERIX.IM.CH.AVGBS.Serialization
{
    partial class ValidationErrorsForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValidationErrorsForm));
            this.BtnClose = new System.Windows.Forms.Button();
            this.LstVwErrors = new System.Windows.Forms.ListView();
            this.ClmnLineNumber = new System.Windows.Forms.ColumnHeader();
            this.ClmnMessage = new System.Windows.Forms.ColumnHeader();
            this.CntxtMnuLstItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LblDescription = new System.Windows.Forms.Label();
            this.CntxtMnuLstItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnClose
            // 
            resources.ApplyResources(this.BtnClose, "BtnClose");
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // LstVwErrors
            // 
            resources.ApplyResources(this.LstVwErrors, "LstVwErrors");
            this.LstVwErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ClmnLineNumber,
            this.ClmnMessage});
            this.LstVwErrors.ContextMenuStrip = this.CntxtMnuLstItem;
            this.LstVwErrors.FullRowSelect = true;
            this.LstVwErrors.GridLines = true;
            this.LstVwErrors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.LstVwErrors.Name = "LstVwErrors";
            this.LstVwErrors.UseCompatibleStateImageBehavior = false;
            this.LstVwErrors.View = System.Windows.Forms.View.Details;
            this.LstVwErrors.SizeChanged += new System.EventHandler(this.LstVwErrors_SizeChanged);
            this.LstVwErrors.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LstVwErrors_KeyPress);
            // 
            // ClmnMessage
            // 
            resources.ApplyResources(this.ClmnMessage, "ClmnMessage");
            // 
            // CntxtMnuLstItem
            // 
            this.CntxtMnuLstItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem});
            this.CntxtMnuLstItem.Name = "CntxtMnuLstItem";
            resources.ApplyResources(this.CntxtMnuLstItem, "CntxtMnuLstItem");
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // LblDescription
            // 
            resources.ApplyResources(this.LblDescription, "LblDescription");
            this.LblDescription.Name = "LblDescription";
            // 
            // ClmnLineNumber
            // 
            resources.ApplyResources(this.ClmnLineNumber, "ClmnLineNumber");
            // 
            // ValidationErrorsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LblDescription);
            this.Controls.Add(this.LstVwErrors);
            this.Controls.Add(this.BtnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ValidationErrorsForm";
            this.CntxtMnuLstItem.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.ListView LstVwErrors;
        private System.Windows.Forms.ColumnHeader ClmnMessage;
        private System.Windows.Forms.Label LblDescription;
        private System.Windows.Forms.ContextMenuStrip CntxtMnuLstItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader ClmnLineNumber;
    }
}
