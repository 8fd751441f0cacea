// The host's action for a field of the workflow control that the user finds by its label: where
// several fields share a control name (the title/combo box controls of 049's workflows), the label
// beside the field tells them apart.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>
        /// WFFIELD "LABEL"|NAME VALUE: chooses (and commits, as the user's pick) the item of that text in the combo box beside the label of
        /// that text in the workflow control (or in the box of that name), picks the date (yyyy-MM-dd) in the date box beside it, or types the value into the text box beside it.
        /// </summary>
        [HostAction("WFFIELD")]
        public void FillWorkflowField(IList<string> words)
        {
            // The controls set their labels up as they load.
            WorkflowControl.CreateControl();
            bool IsBox(Control c) => c is ComboBox || c is TextBox || c is DateTimePicker;
            // A box of that name, else the box nearest to the label of that text, beside or below it.
            var field = Descendants<Control>(WorkflowControl).FirstOrDefault(c => IsBox(c) && c.Name == words[0]);
            if (field == null)
            {
                var label = Descendants<Label>(WorkflowControl).FirstOrDefault(l => l.Text == words[0]) ?? throw new ArgumentException($"The workflow control has no field {words[0]}.");
                field = label.Parent.Controls.Cast<Control>().Where(IsBox)
                    .OrderBy(c => Math.Abs(c.Top - label.Top) + Math.Abs(c.Left - label.Left)).FirstOrDefault() ?? throw new ArgumentException($"The field {words[0]} has no box.");
            }
            if (field is DateTimePicker picker)
            {
                // The user picks the date in the drop-down calendar, which then closes.
                picker.Value = DateTime.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture);
                typeof(DateTimePicker).GetMethod("OnCloseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(picker, new object[] { EventArgs.Empty });
            }
            else if (field is ComboBox combo)
            {
                combo.SelectedIndex = combo.Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf(words[1]);
                // The user's choice, not only a new index: commits the selection as a pick in the list does.
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(combo, new object[] { EventArgs.Empty });
            }
            else
            {
                field.Text = words[1];
            }
            output.WriteLine($"{words[0]}: {field.Text}");
        }
    }
}
