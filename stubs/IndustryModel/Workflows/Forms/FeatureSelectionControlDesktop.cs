// Stand-in for the Industry Model's FeatureSelectionControlDesktop: the desktop control of a feature
// selection of a workflow. The user states the selection in its text box, as
// "CLASS=fid,fid;CLASS=fid" (answered in the host by "selectedFeatures=..."); the control keeps the
// data's selected features up to date.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Workflows.Forms
{
    public class FeatureSelectionControlDesktop : UserControl, IWorkflowUserControl
    {
        private readonly TextBox selection = new TextBox { Name = "selectedFeatures", Dock = DockStyle.Top };

        public FeatureSelectionControlDesktop(FeatureSelectionData data)
        {
            Data = data;
            Name = data.Key;
            // As the other workflow controls, the control's Tag is its data.
            Tag = data;
            Controls.Add(selection);
            selection.TextChanged += (sender, e) => Select(selection.Text);
        }

        /// <summary>The selection the control shows.</summary>
        public WorkflowData Data { get; }

        /// <summary>The host's theme changed: the control takes its colours.</summary>
        public void OnThemeChanged()
        {
        }

        private void Select(string text)
        {
            var data = (FeatureSelectionData)Data;
            data.SelectedFeatures.Clear();
            foreach (var part in text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=')))
            {
                var featureClass = data.Document.Connection.FeatureClasses[part[0].Trim()];
                if (featureClass == null || part.Length < 2)
                {
                    continue;
                }
                var fids = part[1].Split(',').Select(f => long.Parse(f.Trim()));
                data.SelectedFeatures[featureClass] = fids.Select(featureClass.GetFeature).Where(f => f != null).ToList();
            }
        }
    }
}
