// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs: a form is
// about to show another record.
using System;

namespace Autodesk.Map.IM.Forms.Events
{
    public class RecordCheckingEventArgs : EventArgs
    {
            /// <summary>The warnings the plug-ins gave for the record ("control: message").</summary>
        public System.Collections.Generic.List<string> Warnings { get; } = new System.Collections.Generic.List<string>();

        public void AddWarning(DialogControls.Control control, string message) => Warnings.Add($"{control?.Name}: {message}");
}
}
