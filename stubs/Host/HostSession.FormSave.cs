// The host's feature class forms, saving: the user changes the record of a form and saves it; the
// form's dialog plug-ins hear RecordUpdating first and may change the record or refuse it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>
        /// FORMSAVE CLASS FID NAME=value ...: opens the form of the class on the feature with the
        /// dialog plug-ins (see FORM), whose controls show the feature's values, changes the controls
        /// and saves: the changed values are written to the feature unless a plug-in refuses.
        /// </summary>
        [HostAction("FORMSAVE")]
        public void SaveForm(IList<string> words)
        {
            var featureClass = FeatureClassNamed(words[0]);
            var dialog = Document.Dialogs.Item(featureClass);
            var plugIns = DialogPlugInTypes(dialog)
                .Select(t => (DialogPlugIn)Activator.CreateInstance(t)).Where(p => p.LicenseAvailable()).ToList();
            var feature = featureClass.GetFeature(ParseFid(words[1])) ?? throw new ArgumentException($"{featureClass.Name} has no feature {words[1]}.");
            foreach (var attribute in featureClass.Attributes)
            {
                var control = dialog.Controls.Item(attribute.Name) ?? new Autodesk.Map.IM.Forms.DialogControls.Control(attribute.Name);
                control.ColumnValue = feature.Attributes[attribute.Name].Value;
                control.ValueChanged = false;
                dialog.Controls.Add(control);
            }
            ShowForm(dialog, plugIns, new[] { feature.FID }, new List<string>());
            foreach (var assignment in words.Skip(2).Select(w => w.Split(new[] { '=' }, 2)))
            {
                var control = dialog.Controls.Item(assignment[0]) ?? throw new ArgumentException($"The form has no control {assignment[0]}.");
                control.Value = assignment[1];
                control.ValueChanged = true;
            }
            var e = new RecordModifyCancelEventArgs();
            plugIns.ForEach(p => p.OnRecordUpdating(dialog, e));
            if (e.Cancel)
            {
                output.WriteLine($"Form {featureClass.Name}: saving {feature.FID} refused");
                return;
            }
            foreach (var control in dialog.Controls.All.Where(c => feature.Attributes[c.Name] != null && !Equals(c.ColumnValue, feature.Attributes[c.Name].Value)))
            {
                feature.Attributes[control.Name].Value = control.ColumnValue;
                output.WriteLine($"  {control.Name} = {Convert.ToString(control.ColumnValue, CultureInfo.InvariantCulture)}");
            }
            featureClass.UpdateFeature(ref feature);
            output.WriteLine($"Form {featureClass.Name}: saved {feature.FID}");
            plugIns.ForEach(p => p.OnRecordUpdated(dialog, new RecordModifyEventArgs()));
        }
    }
}
