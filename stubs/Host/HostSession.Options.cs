// The document options of the host: the user opens an option page of a loaded part, changes its
// fields and closes the options (confirming, or cancelling).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>
        /// OPTIONS PAGE [FIELD=value ...] [CANCEL] [answers...]: opens the option page of that class
        /// (when its licence is available; showing it raises its Load), sets its fields (check boxes take True/False, lists the
        /// item text, others the text), prints them and closes the options; message boxes take the
        /// answers.
        /// </summary>
        [HostAction("OPTIONS")]
        public void ShowOptionPage(IList<string> words)
        {
            var type = LoadedType<DocumentOptionPage>(words[0]);
            using (var page = (DocumentOptionPage)Activator.CreateInstance(type))
            {
                page.Document = Document;
                if (!page.LicenseAvailable())
                {
                    output.WriteLine($"Option page {type.FullName}: licence not available");
                    return;
                }
                UseOptionPage(page, words.Skip(1).ToList());
            }
        }

        /// <summary>Opens the page for the first time, sets and prints its fields and closes the options.</summary>
        public void UseOptionPage(DocumentOptionPage page, IList<string> words)
        {
            page.OnInitPage();
            page.CreateControl();
            page.RaiseActivatedFirstTime();
            var cancelled = words.Any(w => string.Equals(w, "CANCEL", StringComparison.OrdinalIgnoreCase));
            foreach (var assignment in words.Where(w => w.Contains('=')).Select(w => w.Split(new[] { '=' }, 2)))
            {
                var control = Descendants<Control>(page).FirstOrDefault(c => string.Equals(c.Name, assignment[0], StringComparison.OrdinalIgnoreCase))
                    ?? throw new ArgumentException($"The option page has no field {assignment[0]}.");
                switch (control)
                {
                    case CheckBox checkBox:
                        checkBox.Checked = bool.Parse(assignment[1]);
                        break;
                    case RadioButton radioButton:
                        radioButton.Checked = bool.Parse(assignment[1]);
                        break;
                    case ComboBox comboBox:
                        comboBox.SelectedItem = comboBox.Items.Cast<object>().FirstOrDefault(i => i.ToString() == assignment[1]);
                        break;
                    default:
                        control.Text = assignment[1];
                        break;
                }
            }
            output.WriteLine($"Option page {page.MenuTitle}");
            foreach (var control in Descendants<Control>(page).Where(c => c is CheckBox || c is RadioButton || c is ComboBox || c is TextBox))
            {
                output.WriteLine($"  {control.Name} = {(control is CheckBox checkBox ? checkBox.Checked.ToString() : control is RadioButton radioButton ? radioButton.Checked.ToString() : control.Text)}");
            }
            var closed = false;
            RunWithAnswers(words.Where(w => !w.Contains('=') && !string.Equals(w, "CANCEL", StringComparison.OrdinalIgnoreCase)), () => closed = page.RaiseUnload(cancelled));
            output.WriteLine(!closed ? "Option page kept open" : cancelled ? "Options cancelled" : !page.Enabled ? "Options closed (page disabled)" : page.IsWriteable ? "Options saved" : "Options closed (page read-only)");
        }

        /// <summary>The class of a loaded part of that name (or full name) that is a T.</summary>
        private Type LoadedType<T>(string name) =>
            assemblies.SelectMany(Types).FirstOrDefault(t => typeof(T).IsAssignableFrom(t) && !t.IsAbstract && (t.Name == name || t.FullName == name))
            ?? throw new ArgumentException($"No {typeof(T).Name} {name}.");
    }
}
