// The administrator options of the host: the user opens an application option page of a loaded
// part, reads it and clicks its buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Map.IM.Forms;
using Label = System.Windows.Forms.Label;
using TreeView = System.Windows.Forms.TreeView;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>
        /// ADMINOPTIONS PAGE [BUTTON ...]: opens the application option page of that class, prints
        /// its labels and trees and clicks the named buttons (when its licence is available); the
        /// answers after a button go to the file dialogs and message boxes it shows.
        /// </summary>
        [HostAction("ADMINOPTIONS")]
        public void ShowApplicationOptionPage(IList<string> words)
        {
            var type = LoadedType<ApplicationOptionPage>(words[0]);
            using (var page = (ApplicationOptionPage)Activator.CreateInstance(type))
            {
                page.Application = Application;
                if (!page.LicenseAvailable())
                {
                    output.WriteLine($"Option page {type.FullName}: licence not available");
                    return;
                }
                UseApplicationOptionPage(page, words.Skip(1).ToList());
            }
        }

        /// <summary>Opens the page for the first time, prints its labels and trees and clicks its buttons.</summary>
        public void UseApplicationOptionPage(ApplicationOptionPage page, IList<string> words)
        {
            page.CreateControl();
            page.RaiseActivatedFirstTime();
            output.WriteLine($"Option page {page.Text}");
            foreach (var label in Descendants<Label>(page).Where(l => !string.IsNullOrEmpty(l.Name)))
            {
                output.WriteLine($"  {label.Name} = {label.Text}");
            }
            foreach (var tree in Descendants<TreeView>(page))
            {
                PrintNodes(tree.Nodes, "  ");
            }
            Editor.Answers.Clear();
            words.ToList().ForEach(Editor.Answers.Enqueue);
            using (new DialogAnswerer(output))
            {
                while (Editor.Answers.Count > 0)
                {
                    var name = Editor.Answers.Dequeue();
                    var button = Descendants<System.Windows.Forms.Button>(page).FirstOrDefault(b => b.Name == name) ?? throw new ArgumentException($"The option page has no button {name}.");
                    output.WriteLine($"Clicked {button.Name}");
                    button.PerformClick();
                }
            }
        }
    }
}
