// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs: a form is
// about to show another record.
using System;

namespace Autodesk.Map.IM.Forms.Events
{
    public class RecordCheckingEventArgs : EventArgs
    {
        /// <summary>The warnings the plug-ins gave for the record (control or field name, text).</summary>
        public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> Warnings { get; } = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();

        /// <summary>Shows a warning at the field of that name; the record is still saved.</summary>
        public void AddWarning(string fieldName, string text)
        {
            Warnings.Add(new System.Collections.Generic.KeyValuePair<string, string>(fieldName, text));
            Autodesk.AutoCAD.EditorInput.Editor.Output.WriteLine($"Warning {fieldName}: {text}");
        }

        /// <summary>Shows a warning at the control.</summary>
        public void AddWarning(DialogControls.Control control, string text) => AddWarning(control?.Name, text);
    }
}
