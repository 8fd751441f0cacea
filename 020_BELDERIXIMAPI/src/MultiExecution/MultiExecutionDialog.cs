/*
 * Builds a fixed-size dialog in code, stacking a hint, two radio buttons and OK and Cancel buttons
 * top to bottom. AllInFilter reports the choice after the dialog has closed.
 */
using System.Windows.Forms;
using BELDERIX.IM.API.Properties;

namespace BELDERIX.IM.API.MultiExecution
{
    /// <summary>
    /// Asks whether an action runs for all records of the form's filter or for the current record
    /// only.
    /// </summary>
    public sealed class MultiExecutionDialog : Form
    {
        /// <summary>
        /// Kept as a field because AllInFilter reads it. Both radio buttons sit in the same panel,
        /// so checking one clears the other.
        /// </summary>
        private readonly RadioButton allInFilterRadioButton;

        public MultiExecutionDialog(int recordCount, string dialogTitle)
        {
            Text = dialogTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            allInFilterRadioButton = new RadioButton { Name = "allInFilterRadioButton", AutoSize = true, Text = string.Format(Resources.MultiExeDlgRunInFilter, recordCount) };
            // Checked by default, so pressing Enter without choosing runs the action for the
            // current record only.
            var onlyOneRadioButton = new RadioButton { Name = "onlyOneRadioButton", AutoSize = true, Text = Resources.MultiExeDlgRunOnlyForOne, Checked = true };
            // Setting DialogResult makes a click close the modal dialog with that result.
            var okButton = new Button { Name = "okButton", Text = Resources.MultiExeDlgButtonOkText, DialogResult = DialogResult.OK };
            var cancelButton = new Button { Name = "cancelButton", Text = Resources.MultiExeDlgButtonCancelText, DialogResult = DialogResult.Cancel };
            var panel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown };
            panel.Controls.AddRange(new Control[]
            {
                new Label { AutoSize = true, Text = Resources.MultiExeDlgHintText },
                new Label { AutoSize = true, Text = Resources.MultiExeDlgExecuteForText },
                allInFilterRadioButton, onlyOneRadioButton, okButton, cancelButton,
            });
            Controls.Add(panel);
            // Enter acts as OK and Esc as Cancel.
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// True when the user chose all records of the filter.
        /// </summary>
        public bool AllInFilter => allInFilterRadioButton.Checked;
    }
}
