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
        /// WFFIELD "LABEL" VALUE: chooses (and commits, as the user's pick) the item of that text in the combo box beside the label of
        /// that text in the workflow control, or types the value into the text box beside it.
        /// </summary>
        [HostAction("WFFIELD")]
        public void FillWorkflowField(IList<string> words)
        {
            // The controls set their labels up as they load.
            WorkflowControl.CreateControl();
            var label = Descendants<Label>(WorkflowControl).FirstOrDefault(l => l.Text == words[0]) ?? throw new ArgumentException($"The workflow control has no field {words[0]}.");
            var field = label.Parent.Controls.Cast<Control>().FirstOrDefault(c => c is ComboBox || c is TextBox) ?? throw new ArgumentException($"The field {words[0]} has no box.");
            if (field is ComboBox combo)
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
