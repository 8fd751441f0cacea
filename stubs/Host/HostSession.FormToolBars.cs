// The tool bar of a feature class form: as the form opens, the host hands its tool bar to the dialog
// plug-ins (InitToolBar), which add their buttons; the user clicks them.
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
        /// FORMTOOLBAR CLASS FID[,FID...] ["BUTTON TEXT" answers...]...: opens the form of the class on
        /// the features with the dialog plug-ins (licence asked each) and their tool bar buttons, prints
        /// the buttons and clicks those named (by their text or image name); the answers after a click go to it.
        /// </summary>
        [HostAction("FORMTOOLBAR")]
        public void ClickFormToolBar(IList<string> words)
        {
            var dialog = Document.Dialogs.Item(FeatureClassNamed(words[0]));
            var plugIns = new List<DialogPlugIn>();
            foreach (var type in DialogPlugInTypes(dialog))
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
            ShowFormToolBar(dialog, plugIns, words[1].Split(',').Select(ParseFid).ToArray(), words.Skip(2).ToList());
        }

        /// <summary>Builds the form's tool bar with the plug-ins, opens the form, prints the buttons and clicks those named.</summary>
        public void ShowFormToolBar(Dialog dialog, IList<DialogPlugIn> plugIns, long[] fids, IList<string> clicks)
        {
            var toolBar = new ToolBar();
            foreach (var plugIn in plugIns)
            {
                plugIn.Dialog = dialog;
                plugIn.OnInitToolBar(dialog, new ToolBarEventArgs { ToolBar = toolBar });
            }
            ShowForm(dialog, plugIns, fids, new List<string>());
            foreach (var button in toolBar.Buttons)
            {
                output.WriteLine($"  Tool bar button {button.Text} ({button.ImageKey})");
            }
            for (var i = 0; i < clicks.Count; i++)
            {
                var button = toolBar.Buttons.FirstOrDefault(b => b.Text == clicks[i] || b.ImageKey == clicks[i]);
                if (button == null)
                {
                    continue;
                }
                output.WriteLine($"Clicked {clicks[i]}");
                RunWithAnswers(clicks.Skip(i + 1).TakeWhile(w => toolBar.Buttons.All(b => b.Text != w && b.ImageKey != w)), button.PerformClick);
            }
        }
    }
}
