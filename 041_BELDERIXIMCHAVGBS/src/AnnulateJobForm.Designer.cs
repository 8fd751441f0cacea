namespace BELDERIX.IM.CH.AVGBS {
    partial class AnnulateJobForm {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnnulateJobForm));
            this.LblComment = new System.Windows.Forms.Label();
            this.BtnOk = new System.Windows.Forms.Button();
            this.LblDescription = new System.Windows.Forms.Label();
            this.RtxtBxComment = new System.Windows.Forms.RichTextBox();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblComment
            // 
            this.LblComment.AccessibleDescription = null;
            this.LblComment.AccessibleName = null;
            resources.ApplyResources(this.LblComment, "LblComment");
            this.LblComment.Font = null;
            this.LblComment.Name = "LblComment";
            // 
            // BtnOk
            // 
            this.BtnOk.AccessibleDescription = null;
            this.BtnOk.AccessibleName = null;
            resources.ApplyResources(this.BtnOk, "BtnOk");
            this.BtnOk.BackgroundImage = null;
            this.BtnOk.Font = null;
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.UseVisualStyleBackColor = true;
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // LblDescription
            // 
            this.LblDescription.AccessibleDescription = null;
            this.LblDescription.AccessibleName = null;
            resources.ApplyResources(this.LblDescription, "LblDescription");
            this.LblDescription.Font = null;
            this.LblDescription.Name = "LblDescription";
            // 
            // RtxtBxComment
            // 
            this.RtxtBxComment.AccessibleDescription = null;
            this.RtxtBxComment.AccessibleName = null;
            resources.ApplyResources(this.RtxtBxComment, "RtxtBxComment");
            this.RtxtBxComment.BackgroundImage = null;
            this.RtxtBxComment.Font = null;
            this.RtxtBxComment.Name = "RtxtBxComment";
            // 
            // BtnCancel
            // 
            this.BtnCancel.AccessibleDescription = null;
            this.BtnCancel.AccessibleName = null;
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.BackgroundImage = null;
            this.BtnCancel.Font = null;
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // AnnulateJobForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.LblDescription);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.LblComment);
            this.Controls.Add(this.RtxtBxComment);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AnnulateJobForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LblComment;
        private System.Windows.Forms.Button BtnOk;
        private System.Windows.Forms.Label LblDescription;
        private System.Windows.Forms.RichTextBox RtxtBxComment;
        private System.Windows.Forms.Button BtnCancel;


    }
}
