using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.Electric.Forms
{
    /// <summary>
    /// Lets the user choose one of several features, listed by their names.
    /// </summary>
    internal class SelectorDialog : Form
    {
        private readonly Label messageLabel = new Label { Name = "messageLabel", Dock = DockStyle.Top, Height = 40 };
        private readonly ListBox listBox = new ListBox { Name = "listBox", Dock = DockStyle.Fill };
        private readonly Button okButton = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
        private List<KeyValuePair<long, string>> entries;

        internal SelectorDialog()
        {
            Controls.Add(listBox);
            Controls.Add(messageLabel);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// The FID of the chosen entry (-1 when none is chosen).
        /// </summary>
        internal long SelectedFID => listBox.SelectedIndex < 0 ? -1 : entries[listBox.SelectedIndex].Key;

        /// <summary>
        /// Shows the entries (FID and name) and returns OK when one was chosen.
        /// </summary>
        internal DialogResult Show(string message, string caption, Dictionary<long, string> items)
        {
            Text = caption;
            messageLabel.Text = message;
            entries = items.ToList();
            listBox.Items.Clear();
            listBox.Items.AddRange(entries.Select(e => (object)$"{e.Value} ({e.Key})").ToArray());
            var result = ShowDialog();
            return result == DialogResult.OK && listBox.SelectedIndex >= 0 ? DialogResult.OK : DialogResult.Cancel;
        }
    }
}
