// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs: a form is
// about to show another record.
using System;

namespace Autodesk.Map.IM.Forms.Events
{
    public class RecordCheckingEventArgs : EventArgs
    {
        /// <summary>The warnings the plug-ins gave, each with the control it is about (the host shows them).</summary>
        public System.Collections.Generic.List<System.Tuple<DialogControls.Control, string>> Warnings { get; } = new System.Collections.Generic.List<System.Tuple<DialogControls.Control, string>>();

        public void AddWarning(DialogControls.Control control, string message) => Warnings.Add(System.Tuple.Create(control, message));
    }
}
