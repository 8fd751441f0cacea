namespace BELDERIX.LM.SG.Kantonskit.DialogPlugins
{
    partial class DialogPlugInEGRIDInput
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtBo_EGRIDinput = new System.Windows.Forms.TextBox();
            this.lblEGRIDInput = new System.Windows.Forms.Label();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.lbl_MsgEgrid = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtBo_EGRIDinput
            // 
            this.txtBo_EGRIDinput.Location = new System.Drawing.Point(143, 6);
            this.txtBo_EGRIDinput.Name = "txtBo_EGRIDinput";
            this.txtBo_EGRIDinput.Size = new System.Drawing.Size(247, 20);
            this.txtBo_EGRIDinput.TabIndex = 0;
            this.txtBo_EGRIDinput.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBo_EGRIDinput_KeyUp);
            this.txtBo_EGRIDinput.TextChanged += new System.EventHandler(this.txtBo_EGRIDinput_KeyUp);
            // 
            // lblEGRIDInput
            // 
            this.lblEGRIDInput.AutoSize = true;
            this.lblEGRIDInput.Location = new System.Drawing.Point(12, 9);
            this.lblEGRIDInput.Name = "lblEGRIDInput";
            this.lblEGRIDInput.Size = new System.Drawing.Size(125, 13);
            this.lblEGRIDInput.TabIndex = 1;
            this.lblEGRIDInput.Text = "EGRIS E-GRID Eingabe:";
            // 
            // btn_OK
            // 
            this.btn_OK.Enabled = false;
            this.btn_OK.Location = new System.Drawing.Point(143, 61);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(123, 23);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "Eintragen";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(267, 61);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(123, 23);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "Abrechen";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // lbl_MsgEgrid
            // 
            this.lbl_MsgEgrid.AutoSize = true;
            this.lbl_MsgEgrid.Location = new System.Drawing.Point(143, 35);
            this.lbl_MsgEgrid.Name = "lbl_MsgEgrid";
            this.lbl_MsgEgrid.Size = new System.Drawing.Size(96, 13);
            this.lbl_MsgEgrid.TabIndex = 4;
            this.lbl_MsgEgrid.Text = "... E-GRID ungültig";
            // 
            // DialogPlugInEGRIDInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(398, 92);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_MsgEgrid);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.lblEGRIDInput);
            this.Controls.Add(this.txtBo_EGRIDinput);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogPlugInEGRIDInput";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "EGRIS E-GRID Eingabe";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtBo_EGRIDinput;
        private System.Windows.Forms.Label lblEGRIDInput;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Label lbl_MsgEgrid;
    }
}
