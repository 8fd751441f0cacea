// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs: a form is
// about to show another record.
using System;

namespace Autodesk.Map.IM.Forms.Events
{
    public class RecordCheckingEventArgs : EventArgs
    {
    }
}
