// The tool bar of a feature class form: the form's dialog plug-ins add their buttons when the form
// opens (OnInitToolBar), the user clicks one of them (034's site form digitizes the site's geometries).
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
        /// FORMTOOL CLASS FID "button text" [answers...]: opens the form of the class on the feature
        /// with the dialog plug-ins (licence asked each, see FORM), sets up its tool bar, prints its
        /// buttons and clicks the one of that text; the answers go to the map and the windows it opens.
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
            ClickFormToolBarButton(dialog, plugIns, ParseFid(words[1]), words[2], words.Skip(3).ToList());
        }

        /// <summary>Opens the form with the plug-ins attached on the feature, sets up its tool bar and clicks the button of that text.</summary>
        public void ClickFormToolBarButton(Dialog dialog, IList<DialogPlugIn> plugIns, long fid, string buttonText, IList<string> answers)
        {
            ShowForm(dialog, plugIns, new[] { fid }, new List<string>());
            var toolBar = new ToolBar();
            plugIns.ToList().ForEach(p => p.OnInitToolBar(dialog, new ToolBarEventArgs(toolBar)));
            output.WriteLine($"Form tool bar: {string.Join(", ", toolBar.Buttons.Select(b => b.Text))}");
            var button = toolBar.Buttons.FirstOrDefault(b => b.Text == buttonText) ?? throw new ArgumentException($"The form's tool bar has no button {buttonText}.");
            output.WriteLine($"Clicked {buttonText}");
            RunWithAnswers(answers, button.PerformClick);
        }
    }
}
