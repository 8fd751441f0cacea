// The tool bar of the host's feature class forms: the dialog plug-ins add their buttons to it when
// the form is built, and the user clicks one.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>
        /// FORMTOOL CLASS FID [BUTTON answers...]: opens the form of the class on the feature with the
        /// licensed dialog plug-ins (see FORM), lets them add their tool bar buttons, prints the
        /// buttons and clicks the one whose text or image name is BUTTON; the answers go to its
        /// prompts and windows.
        /// </summary>
        [HostAction("FORMTOOL")]
        public void ClickFormToolBarButton(IList<string> words)
        {
            var dialog = Document.Dialogs.Item(FeatureClassNamed(words[0]));
            var plugIns = new List<DialogPlugIn>();
            foreach (var type in assemblies.SelectMany(Types).Where(t => typeof(DialogPlugIn).IsAssignableFrom(t) && !t.IsAbstract))
            {
                var plugIn = (DialogPlugIn)Activator.CreateInstance(type);
                plugIn.Dialog = dialog;
                var licensed = plugIn.LicenseAvailable();
                output.WriteLine($"Dialog plug-in {type.FullName}: licence {(licensed ? "available" : "not available")}");
                if (licensed)
                {
                    plugIns.Add(plugIn);
                }
            }
            ShowFormToolBar(dialog, plugIns, ParseFid(words[1]), words.Skip(2).ToList());
        }

        /// <summary>Opens the form with the plug-ins, builds its tool bar, prints it and clicks the button named first, with the answers after it.</summary>
        public void ShowFormToolBar(Dialog dialog, IList<DialogPlugIn> plugIns, long fid, IList<string> click)
        {
            ShowForm(dialog, plugIns, new[] { fid }, new List<string>());
            var toolBar = new ToolBar();
            foreach (var plugIn in plugIns)
            {
                plugIn.OnInitToolBar(dialog, new ToolBarEventArgs(toolBar));
            }
            output.WriteLine($"Tool bar: {string.Join(", ", toolBar.Buttons.Select(b => $"{b.Text} ({b.ImageKey})"))}");
            if (click.Count > 0)
            {
                var button = toolBar.Buttons.FirstOrDefault(b => b.Text == click[0] || b.ImageKey == click[0]) ?? throw new ArgumentException($"The form's tool bar has no button {click[0]}.");
                output.WriteLine($"Clicked {click[0]}");
                RunWithAnswers(click.Skip(1), button.PerformClick);
            }
        }
    }
}
