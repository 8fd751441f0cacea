/*
 * Shows a small form where the user types or pastes a 14-character value that is checked as they
 * type, and hands the result back through Egrid and EgridIsOk. The text box's KeyUp and
 * TextChanged events both run txtBo_EGRIDinput_KeyUp, which sets the status label and turns the OK
 * button on only when the check digits match. Pasting is caught in KeyDown: the pasted text has
 * its spaces removed and is then checked through TextChanged. OK copies the text and sets
 * EgridIsOk to true; Cancel clears both.
 */
using System;
using System.Windows.Forms;

namespace BELDERIX.LM.BE.DialogPlugins
{
    /// <summary>
    /// Plug-in dialog form.
    /// </summary>
    public partial class DialogPlugInEGRIDInput : System.Windows.Forms.Form
    {
        #region Properties

        /// <summary>
        /// EGRID des manuell gesteuerten Buchungsblattes
        /// </summary>
        public string Egrid { get; set; } = "";

        /// <summary>
        /// Gibt zurück, ob die Eingabe des Buchungsblattes valide ist
        /// </summary>
        public bool EgridIsOk { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor to create an instance of the form.
        /// </summary>
        public DialogPlugInEGRIDInput()
        {
            InitializeComponent();
            // OK starts disabled, so the dialog cannot return OK until the check below has passed
            // once.
            btn_OK.Enabled = false;
        }

        #endregion

        #region Events

        /// <summary>
        /// Event of KeyUp EGRID-Textbox
        /// </summary>
        private void txtBo_EGRIDinput_KeyUp(object sender, EventArgs e)
        {
            // The length decides the branch: below 14 is too short, exactly 14 is checked, above
            // 14 is too long, and every branch disables OK except a matching check number.
            if (txtBo_EGRIDinput.TextLength < 14) {
                lbl_MsgEgrid.Text = Kantonskit.Properties.Resources.DlgPlugInEGRIDInputMsgToShort;
                btn_OK.Enabled = false;
            }
            else if (txtBo_EGRIDinput.TextLength == 14) {
                try {
                    // Characters 12–13 are the expected check number and characters 2–11 are the
                    // number it is computed from; the first two characters are not checked.
                    // Example: middle part 0000000001 gives 1 % 97 = 1, so 97 - 1 = 96 and the
                    // text must end in "96"; 0000000097 gives 97 - 0 = 97.
                    var pruefzahl = Convert.ToInt64(txtBo_EGRIDinput.Text.Substring(12, 2));
                    var geprueft = Convert.ToInt64(txtBo_EGRIDinput.Text.Substring(2, 10));
                    var gepruefteZahl2Mod97 = 97 - (geprueft % 97);
                    if (pruefzahl == gepruefteZahl2Mod97) {
                        lbl_MsgEgrid.Text = Kantonskit.Properties.Resources.DlgPlugInEGRIDInputMsgValid;
                        btn_OK.Enabled = true;
                    }
                    else {
                        lbl_MsgEgrid.Text = Kantonskit.Properties.Resources.DlgPlugInEGRIDInputMsgInvalid;
                        btn_OK.Enabled = false;
                    }
                }
                catch (FormatException) {
                    // Convert.ToInt64 throws FormatException when either part holds a character it
                    // cannot parse, such as a letter.
                    lbl_MsgEgrid.Text = Kantonskit.Properties.Resources.DlgPlugInEGRIDInputMsgWrongChars;
                    btn_OK.Enabled = false;
                }
                catch {
                    // Any other exception shows a separate message and keeps OK disabled.
                    lbl_MsgEgrid.Text = Kantonskit.Properties.Resources.DlgPlugInEGRIDInputMsgNotValidate;
                    btn_OK.Enabled = false;
                }
            }
            else {
                lbl_MsgEgrid.Text = Kantonskit.Properties.Resources.DlgPlugInEGRIDInputMsgToLong;
                btn_OK.Enabled = false;
            }
        }

        /// <summary>
        /// KeyDown-Event EGRID Textfeld
        /// </summary>
        private void txtBo_EGRIDinput_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+V, or Insert with or without modifiers, takes the text from the clipboard.
            if ((e.KeyCode == Keys.V && e.Control) || (e.KeyCode == Keys.Insert)) {
                try {
                    var evalString = Clipboard.GetText().Trim();
                    // Setting Text raises TextChanged, so the pasted value is checked at once.
                    txtBo_EGRIDinput.Text = evalString.Replace(" ", "");
                    // Stops the text box's own paste so the raw clipboard text, with its spaces,
                    // is not inserted as well.
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                catch {
                    // ignored
                }
            }
        }

        /// <summary>
        /// OK-Button drücken
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close so the caller of ShowDialog gets OK.
            base.DialogResult = DialogResult.OK;
            Egrid = txtBo_EGRIDinput.Text;
            EgridIsOk = true;
            Close();
        }

        /// <summary>
        /// Abbrechen-Button drücken
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            // Cancel resets both properties, so a caller never reads a stale value after
            // cancelling.
            Egrid = "";
            EgridIsOk = false;
            Close();
        }

        #endregion
    }
}
