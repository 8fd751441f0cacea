/*
 * Modal dialog that asks for a password with a masked text box. Password is filled only when OK is
 * pressed with non-empty input. Any other way of closing leaves it empty and the result Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.JobCreator
{
	public class PWInputBox : Form
	{
		private IContainer components;
		private TextBox TxtInput;
		private Button BtnOk;
		private Button BtnCancel;
		private Label LblMessage;
		/// <summary>
		/// Stays empty unless OK accepts input.
		/// </summary>
		private string _Password = "";

		#region Constructors
		public PWInputBox(string title, string message)
		{
			InitializeComponent();
			// Defaults to Cancel, so closing the window by other means reports Cancel to
			// ShowDialog.
			this.DialogResult = DialogResult.Cancel;
			this.Text = title;
			this.LblMessage.Text = message;
		}
		#endregion

		#region Properties
		public string Message
		{
			get
			{
				return this.LblMessage.Text;
			}
			set
			{
				this.LblMessage.Text = value;
			}
		}
		public string Password
		{
			get
			{
				return this._Password;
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
		#endregion
		
		#region Events
		private void BtnOk_Click(System.Object sender, System.EventArgs e)
		{
            // Empty input is ignored and the dialog stays open.
            if (this.TxtInput.Text == "")
                return;
			this.DialogResult = DialogResult.OK;
			this._Password = this.TxtInput.Text;
			this.Close();
		}
		/// <summary>
		/// Closing is done by the button's DialogResult, which ends the modal dialog. This handler
		/// only resets the password.
		/// </summary>
		private void BtnCancel_Click(System.Object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this._Password = "";
		}
		#endregion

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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PWInputBox));
			this.TxtInput = new TextBox();
			this.BtnOk = new Button();
			this.BtnCancel = new Button();
			this.LblMessage = new Label();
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
			this.BtnOk.Click += new EventHandler(this.BtnOk_Click);
			// 
			// BtnCancel
			// 
			this.BtnCancel.AccessibleDescription = null;
			this.BtnCancel.AccessibleName = null;
			resources.ApplyResources(this.BtnCancel, "BtnCancel");
			this.BtnCancel.BackgroundImage = null;
			this.BtnCancel.DialogResult = DialogResult.Cancel;
			this.BtnCancel.Font = null;
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.UseVisualStyleBackColor = true;
			this.BtnCancel.Click += new EventHandler(this.BtnCancel_Click);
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
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.CancelButton = this.BtnCancel;
			this.Controls.Add(this.LblMessage);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnOk);
			this.Controls.Add(this.TxtInput);
			this.Font = null;
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Icon = null;
			this.Name = "PWInputBox";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}
