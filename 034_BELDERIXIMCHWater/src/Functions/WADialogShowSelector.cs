/*
 * Shows a small modal form with a prompt, a combo box of id and text pairs, and OK and Cancel
 * buttons, and records the chosen id. Show builds the form and sizes it from the measured prompt
 * text, fills the list and waits for the user. It then stores the selected key in Value and
 * returnFID, disposes the form and returns its DialogResult.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BELDERIX.IM.CH.Water.Model;

namespace BELDERIX.IM.CH.Water.Functions
{
    public class WADialogShowSelector
    {
        /// <summary>
        /// Starts at -1 and is not reset by Show, so after a call with no selection it keeps its
        /// earlier value.
        /// </summary>
        private long _returnFID = -1;
        public string Value { get { return _value; } }

        private string _value;
        public long returnFID { get { return _returnFID; } }

        public DialogResult Show(string caption, string text, Dictionary<long, string> list)
        {
            Form form = new Form();

            Button buttonOk = new Button();
            Label label = new Label();
            ComboBox comboBox = new ComboBox();

            label.Text = text;

            // calculate how big the dialog should be based on name string
            SizeF extentSize = form.CreateGraphics().MeasureString(text, label.Font);
            // The form width is the measured pixel width of the prompt, so a short prompt gives a
            // narrow form and a narrow combo box.
            int width = (int)extentSize.Width;

            int dlgHeight = 45;

            form.Text = caption;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;

            var ok = CreateButton(form, "OK", DialogResult.OK, new Point(6, dlgHeight));
            form.AcceptButton = ok;
            // Cancel is right-aligned using the width of a newly created button of default size.
            form.CancelButton = CreateButton(form, "Cancel", DialogResult.Cancel, new Point(width - buttonOk.Width - 6, dlgHeight));

            // The client area ends right below the buttons, which sit at y 45, under the combo box
            // at y 20.
            form.ClientSize = new Size(width, dlgHeight + ok.Height);
            label.AutoSize = true;
            label.Parent = form;
            comboBox.Parent = form;
            comboBox.Bounds = new Rectangle(6, 20, width - 14, comboBox.Height);

            foreach (KeyValuePair<long, string> item in list)
            {
                // Each entry shows its key; for example key 12 with text Pump gives (ID: 12) Pump.
                string desc = "(ID: " + item.Key + ") " + item.Value;
                ComboBoxItem cboItem = new ComboBoxItem(item.Key, desc);
                comboBox.Items.Add(cboItem);
            }
            if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }

            form.ShowDialog();
            DialogResult result = form.DialogResult;

            _value = null;
            // The selection is read whichever button closed the form, so callers must check the
            // returned result; Value stays null when nothing is selected.
            foreach (KeyValuePair<long, string> item in list)
            {
                // set result value
                ComboBoxItem cboItem = comboBox.SelectedItem as ComboBoxItem;
                if (cboItem != null && cboItem.Id == item.Key)
                {
                    _value = item.Key.ToString();
                    _returnFID = item.Key;
                }
            }

            form.Dispose();
            return result;
        }

        private Button CreateButton(Form form, string text, DialogResult res, Point location)
        {
            Button b = new Button();
            b.Parent = form;
            b.Text = text;
            b.DialogResult = res;
            // The button keeps its default size; only its position is set.
            b.Bounds = new Rectangle(location, new Size(b.Width, b.Height));
            return b;
        }
    }
}
