/*
 * A modal WinForms dialog that collects a 14-character E-GRID, checks it on every edit, and hands
 * the accepted text back to its caller. A single handler is wired to both KeyUp and TextChanged,
 * so every change re-runs the length and check-digit test, and only a passing test enables OK. OK
 * copies the text into Egrid and sets EgridIsOk. Cancel clears both. Each button sets DialogResult
 * before Close, so ShowDialog returns that result.
 */
using System;
using System.Windows.Forms;

namespace BELDERIX.LM.GR.DialogPlugins
{
    #region Class DialogPlugInKKEGRIDInput
    /// <summary>
    /// This class provides the E-GRID input dialog
    /// </summary>
    public class DialogPlugInEGRIDInput : Form
    {
        #region Variables and Members

        /// <summary>
        /// Holds the confirmed text. It is set only by the OK handler and reset to empty by Cancel.
        /// </summary>
        private string _Egrid = "";
        public string Egrid
        {
            get
            {
                return _Egrid;
            }
            set
            {
                _Egrid = value;
            }
        }

        /// <summary>
        /// Only the OK handler sets this to true. Callers read it after ShowDialog returns OK.
        /// </summary>
        private bool _EgridIsOk = false;
        public bool EgridIsOk
        {
            get
            {
                return _EgridIsOk;
            }
            set
            {
                _EgridIsOk = value;
            }
        }

        #endregion

        /// <summary>
        /// Konstruktor
        /// </summary>
        public DialogPlugInEGRIDInput()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Taking EventArgs lets this one method serve both the KeyEventHandler and the
        /// EventHandler subscription, so pasted text is validated as well as typed text.
        /// </summary>
        private void txtBo_EGRIDinput_KeyUp(object sender, EventArgs e)
        {
            // For the wrong-length branches KeyUp sets the message and disables OK, so only a
            // text that passed the 14-character check can be confirmed.
            if (txtBo_EGRIDinput.TextLength < 14)
            {
                lbl_MsgEgrid.Text = "... E-GRID zu kurz!";
                btn_OK.Enabled = false;
            }
            else if (txtBo_EGRIDinput.TextLength == 14)
            {
                try
                {
                    // The last two characters, at indexes 12 and 13, are the control number.
                    long lngCtrlNum = Convert.ToInt64(txtBo_EGRIDinput.Text.Substring(12, 2));
                    // The ten characters at indexes 2 to 11 form the numeric body. The first two
                    // characters are not examined here.
                    long lngEgrid = Convert.ToInt64(txtBo_EGRIDinput.Text.Substring(2, 10));
                    // Example: a body of 0000000100 gives 100 % 97 = 3, so the control must be 97
                    // - 3 = 94. A body divisible by 97 needs the control 97, so valid controls run
                    // from 1 to 97.
                    long lngCtrlCalcu = 97 - (lngEgrid % 97);
                    if (lngCtrlNum == lngCtrlCalcu)
                    {
                        lbl_MsgEgrid.Text = "E-GRID ist gültig!";
                        btn_OK.Enabled = true;
                    }
                    else
                    {
                        lbl_MsgEgrid.Text = "E-GRID ist ungültig!";
                        btn_OK.Enabled = false;
                    }
                }
                catch (FormatException)
                {
                    lbl_MsgEgrid.Text = "E-GRID enthält ungültige Zeichen!";
                    btn_OK.Enabled = false;
                }
                catch
                {
                    lbl_MsgEgrid.Text = "Konnte den E-GRID nicht überprüfen!";
                    btn_OK.Enabled = false;
                }
            }
            else
            {
                lbl_MsgEgrid.Text = "... E-GRID zu lang!";
                btn_OK.Enabled = false;
            }
        }

        private void btn_OK_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            // OK is enabled only while the current text passes the check, so the copied text is
            // the validated one.
            this.Egrid = txtBo_EGRIDinput.Text;
            this.EgridIsOk = true;
            this.Close();
        }

        private void btn_Cancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            // Cancel leaves the properties empty and false, so callers that check EgridIsOk write
            // nothing.
            this.Egrid = "";
            this.EgridIsOk = false;
            this.Close();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox txtBo_EGRIDinput;
        private System.Windows.Forms.Label lblEGRIDInput;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Label lbl_MsgEgrid;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
    }
    #endregion
}
