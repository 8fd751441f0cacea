// The host's feature class forms with their dialog plug-ins: the document's form configuration
// attaches a dialog plug-in to a class's form; the form shows a control per column of the class,
// and the plug-in hears the form open, the record about to be written and its buttons clicked.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>The form opened last, with its plug-in.</summary>
        public Dialog Form { get; private set; }

        public DialogPlugIn FormPlugIn { get; private set; }

        /// <summary>The plug-in of each form, attached once and loaded when the form first opens.</summary>
        private readonly Dictionary<(Dialog, Type), DialogPlugIn> formPlugIns = new Dictionary<(Dialog, Type), DialogPlugIn>();

        /// <summary>
        /// FORM PLUGIN CLASS FID ...: opens the form of the class for the features, with the dialog
        /// plug-in (a loaded type's name) attached; the controls show the first feature's values.
        /// The plug-in hears Load when the form opens the first time.
        /// </summary>
        [HostAction("FORM")]
        public Dialog OpenForm(IList<string> words)
        {
            var featureClass = FeatureClassNamed(words[1]);
            Form = Document.Dialogs.Item(featureClass);
            var type = LoadedType<DialogPlugIn>(words[0]);
            var opened = formPlugIns.TryGetValue((Form, type), out var plugIn);
            FormPlugIn = plugIn ?? (formPlugIns[(Form, type)] = (DialogPlugIn)Activator.CreateInstance(type));
            FormPlugIn.Dialog = Form;
            if (!FormPlugIn.LicenseAvailable())
            {
                output.WriteLine($"Dialog plug-in {words[0]}: licence not available");
                return Form;
            }
            Form.Show(words.Skip(2).Select(ParseFid).ToArray());
            var feature = Form.Record.Available ? featureClass.GetFeature(Form.Record.Fid()) : null;
            foreach (var attribute in featureClass.Attributes)
            {
                var control = Form.Controls.Item(attribute.Name) ?? new Autodesk.Map.IM.Forms.DialogControls.Control(attribute.Name);
                control.ColumnValue = feature?.Attributes[attribute.Name].Value ?? DBNull.Value;
                control.ValueChanged = false;
                Form.Controls.Add(control);
            }
            if (!opened)
            {
                FormPlugIn.RaiseLoad();
            }
            return Form;
        }

        /// <summary>
        /// FORMSAVE NAME=value ...: the user changes the controls of the open form and saves; the
        /// plug-in may change or refuse the record before its values are written to the feature.
        /// </summary>
        [HostAction("FORMSAVE")]
        public Feature SaveForm(IList<string> words)
        {
            foreach (var assignment in words)
            {
                var parts = assignment.Split(new[] { '=' }, 2);
                var control = Form.Controls.Item(parts[0]) ?? throw new ArgumentException($"The form has no control {parts[0]}.");
                control.Value = parts[1];
                control.ValueChanged = true;
            }
            if (!FormPlugIn.RaiseRecordUpdating())
            {
                output.WriteLine($"Form {Form.FeatureClass.Name}: saving cancelled");
                return null;
            }
            var feature = Form.FeatureClass.GetFeature(Form.Record.Fid());
            foreach (var control in Form.Controls.All.Where(c => c.ValueChanged || feature.Attributes[c.Name] != null && !Equals(c.ColumnValue, feature.Attributes[c.Name].Value)))
            {
                if (feature.Attributes[control.Name] != null)
                {
                    feature.Attributes[control.Name].Value = control.ColumnValue;
                    output.WriteLine($"  {control.Name} = {Convert.ToString(control.ColumnValue, CultureInfo.InvariantCulture)}");
                }
            }
            Form.FeatureClass.UpdateFeature(ref feature);
            output.WriteLine($"Form {Form.FeatureClass.Name}: saved {feature.FID}");
            return feature;
        }

        /// <summary>
        /// FORMBUTTON NAME [ANSWER ...]: clicks the button a plug-in put on the open form; the answers
        /// go to the message boxes it shows.
        /// </summary>
        [HostAction("FORMBUTTON")]
        public void ClickFormButton(IList<string> words)
        {
            var button = Form.Controls.ApiItem(words[0]) as Button ?? throw new ArgumentException($"The form has no button {words[0]}.");
            output.WriteLine($"Form {Form.FeatureClass.Name}: {button.Text} clicked");
            Editor.Answers.Clear();
            words.Skip(1).ToList().ForEach(Editor.Answers.Enqueue);
            using (new DialogAnswerer(output))
            {
                button.PerformClick();
            }
        }
    }
}
