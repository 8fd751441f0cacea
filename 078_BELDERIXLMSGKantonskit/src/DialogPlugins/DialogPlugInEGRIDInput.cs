/*
 * A modal form that takes an E-GRID string from the user and accepts it only when it is 14
 * characters long and its last two digits match a check value computed from characters 3 to 12.
 * Every text change re-runs the check, which updates the message label and enables or disables the
 * OK button. OK copies the text into Egrid and sets EgridIsOk; Cancel clears both.
 */
using System;
using System.Windows.Forms;

namespace BELDERIX.LM.SG.Kantonskit.DialogPlugins
{
    /// <summary>
    /// Durch die Klasse DialogPlugInEGRIDInput wird ein temporäres Fenster bereitgestellt, um einen <br />
    /// E-GRID vom Benutzer entgegenzunehmen. 
    /// </summary>
    public partial class DialogPlugInEGRIDInput : Form
    {
        /// <summary>
        /// Stays empty until OK is clicked, so callers read it only after ShowDialog returns.
        /// </summary>
        private string _Egrid = "";
        private bool _EgridIsOk = false;
        public string Egrid
        {
            get { return _Egrid; }
            set { _Egrid = value; }
        }
        public bool EgridIsOk
        {
            get { return _EgridIsOk; }
            set { _EgridIsOk = value; }
        }

        /// <summary>
        /// EGRIS checks EGRID
        /// </summary>
        public DialogPlugInEGRIDInput()
        {
            InitializeComponent();
        }

        /// <summary>
        /// EGRIS checks EGRID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBo_EGRIDinput_KeyUp(object sender, EventArgs e)
        {
            // The designer wires this handler to both KeyUp and TextChanged, so the check re-runs
            // on every edit, pasted text included. Every branch sets the button state, and only
            // the valid branch enables OK.
            if (txtBo_EGRIDinput.TextLength < 14)
            {
                lbl_MsgEgrid.Text= "... E-GRID zu kurz!";
                btn_OK.Enabled = false;
            }
            else if (txtBo_EGRIDinput.TextLength == 14)  /* check E-GRID digit ISO 7064:2003-MOD 97-10 */
            {
                try
                {
                    Int64 ckDigit = Convert.ToInt64(txtBo_EGRIDinput.Text.Substring(12, 2));
                    // The first two characters are not part of the check. For example, if
                    // characters 3 to 12 are 0000000100, then 100 % 97 = 3 and result = 94, so the
                    // text must end in 94. A remainder of 0 gives 97.
                    Int64 base1Digit = Convert.ToInt64(txtBo_EGRIDinput.Text.Substring(2, 10));
                    Int64 result = 97 - (base1Digit % 97);

                    if (ckDigit == result)
                    {
                        lbl_MsgEgrid.Text= "E-GRID ist gültig!";
                        btn_OK.Enabled = true;
                    }
                    else
                    {
                        lbl_MsgEgrid.Text= "E-GRID ist ungültig!";
                        btn_OK.Enabled = false;
                    }

                }
                catch (System.FormatException)
                {
                    // Convert.ToInt64 raises this when either substring contains non-digit
                    // characters.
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
                lbl_MsgEgrid.Text= "... E-GRID zu lang!";
                btn_OK.Enabled = false;
            }
        }

        /// <summary>
        /// Ok the User Input 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            // This is the same text the last check accepted, because OK stays disabled for any
            // other text.
            this.Egrid = txtBo_EGRIDinput.Text;
            this.EgridIsOk = true;
            Close();
        }

        /// <summary>
        /// Cancel the User Input 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Egrid = "";
            this.EgridIsOk = false;
            Close();
        }
    }
}
