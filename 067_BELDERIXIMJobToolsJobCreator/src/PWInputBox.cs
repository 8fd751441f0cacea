/*
 * Small modal dialog asking for a masked password under a given title and message. The result
 * stays Cancel unless OK is pressed with non-empty input, in which case Password holds the typed
 * text; Cancel, Escape and closing the window leave it empty.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Data.Provider;

namespace BELDERIX.IM.JobTools.JobCreator
{
    public class PWInputBox : System.Windows.Forms.Form
    {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox TxtInput;
        private System.Windows.Forms.Button BtnOk;
        private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Label LblMessage;

		private string _Password = "";

        public PWInputBox(string title, string message)
        {
            InitializeComponent();

            this.DialogResult = DialogResult.Cancel;
            this.Text = title;
            this.LblMessage.Text = message;
        }

        public string Message
        {
            get
            {
                return LblMessage.Text;
            }
            set
            {
                LblMessage.Text = value;
            }
        }
        public string Password
        {
            get
            {
                return _Password;
            }
        }
        public string Title
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        /// <summary>
        /// An empty entry leaves the dialog open without feedback; Enter also reaches this handler
        /// because BtnOk is the AcceptButton.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (TxtInput.Text == "")
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
            this._Password = TxtInput.Text;
            Close();
        }

        /// <summary>
        /// When shown modally, the dialog closes through the button's DialogResult of Cancel; this
        /// handler only clears the stored password.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
			this._Password = "";
        }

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PWInputBox));
			this.TxtInput = new System.Windows.Forms.TextBox();
			this.BtnOk = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.LblMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// TxtInput
			// 
			this.TxtInput.AccessibleDescription = null;
			this.TxtInput.AccessibleName = null;
			resources.ApplyResources(this.TxtInput, "TxtInput");
			this.TxtInput.BackgroundImage = null;
			this.TxtInput.Font = null;
			this.TxtInput.Name = "TxtInput";
			this.TxtInput.UseSystemPasswordChar = true;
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
			// BtnCancel
			// 
			this.BtnCancel.AccessibleDescription = null;
			this.BtnCancel.AccessibleName = null;
			resources.ApplyResources(this.BtnCancel, "BtnCancel");
			this.BtnCancel.BackgroundImage = null;
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.Font = null;
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.UseVisualStyleBackColor = true;
			this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
			// 
			// LblMessage
			// 
			this.LblMessage.AccessibleDescription = null;
			this.LblMessage.AccessibleName = null;
			resources.ApplyResources(this.LblMessage, "LblMessage");
			this.LblMessage.Font = null;
			this.LblMessage.Name = "LblMessage";
			// 
			// PWInputBox
			// 
			this.AcceptButton = this.BtnOk;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.CancelButton = this.BtnCancel;
			this.Controls.Add(this.LblMessage);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnOk);
			this.Controls.Add(this.TxtInput);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = null;
			this.Name = "PWInputBox";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
