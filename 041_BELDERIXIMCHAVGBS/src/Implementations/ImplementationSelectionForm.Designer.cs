namespace BELDERIX.IM.CH.AVGBS.Implementations
{
    partial class ImplementationSelectionForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImplementationSelectionForm));
            this.CmbBxImplementations = new System.Windows.Forms.ComboBox();
            this.LblSelect = new System.Windows.Forms.Label();
            this.BtnOk = new System.Windows.Forms.Button();
            this.LblDescription = new System.Windows.Forms.Label();
            this.RtxtDescription = new System.Windows.Forms.RichTextBox();
            this.ChkBxUseDelJobs = new System.Windows.Forms.CheckBox();
            this.LblSender = new System.Windows.Forms.Label();
            this.TxtBxSenderName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // CmbBxImplementations
            // 
            resources.ApplyResources(this.CmbBxImplementations, "CmbBxImplementations");
            this.CmbBxImplementations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbBxImplementations.FormattingEnabled = true;
            this.CmbBxImplementations.Name = "CmbBxImplementations";
            this.CmbBxImplementations.SelectedIndexChanged += new System.EventHandler(this.CmbBxImplementations_SelectedIndexChanged);
            // 
            // LblSelect
            // 
            resources.ApplyResources(this.LblSelect, "LblSelect");
            this.LblSelect.Name = "LblSelect";
            // 
            // BtnOk
            // 
            resources.ApplyResources(this.BtnOk, "BtnOk");
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.UseVisualStyleBackColor = true;
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // LblDescription
            // 
            resources.ApplyResources(this.LblDescription, "LblDescription");
            this.LblDescription.Name = "LblDescription";
            // 
            // RtxtDescription
            // 
            resources.ApplyResources(this.RtxtDescription, "RtxtDescription");
            this.RtxtDescription.BackColor = System.Drawing.SystemColors.Control;
            this.RtxtDescription.Name = "RtxtDescription";
            this.RtxtDescription.ReadOnly = true;
            // 
            // ChkBxUseDelJobs
            // 
            resources.ApplyResources(this.ChkBxUseDelJobs, "ChkBxUseDelJobs");
            this.ChkBxUseDelJobs.Checked = true;
            this.ChkBxUseDelJobs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkBxUseDelJobs.Name = "ChkBxUseDelJobs";
            this.ChkBxUseDelJobs.UseVisualStyleBackColor = true;
            // 
            // LblSender
            // 
            resources.ApplyResources(this.LblSender, "LblSender");
            this.LblSender.Name = "LblSender";
            // 
            // TxtBxSenderName
            // 
            resources.ApplyResources(this.TxtBxSenderName, "TxtBxSenderName");
            this.TxtBxSenderName.Name = "TxtBxSenderName";
            this.TxtBxSenderName.TextChanged += new System.EventHandler(this.TxtBxSenderName_TextChanged);
            // 
            // ImplementationSelectionForm
            // 
            this.AcceptButton = this.BtnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TxtBxSenderName);
            this.Controls.Add(this.LblSender);
            this.Controls.Add(this.ChkBxUseDelJobs);
            this.Controls.Add(this.RtxtDescription);
            this.Controls.Add(this.LblDescription);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.LblSelect);
            this.Controls.Add(this.CmbBxImplementations);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ImplementationSelectionForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox CmbBxImplementations;
        private System.Windows.Forms.Label LblSelect;
        private System.Windows.Forms.Button BtnOk;
        private System.Windows.Forms.Label LblDescription;
        private System.Windows.Forms.RichTextBox RtxtDescription;
        private System.Windows.Forms.CheckBox ChkBxUseDelJobs;
        private System.Windows.Forms.Label LblSender;
        private System.Windows.Forms.TextBox TxtBxSenderName;
    }
}
