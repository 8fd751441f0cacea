// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Events.RecordMovedEventArgs: a form has
// moved to (shows) another record.
using System;

namespace Autodesk.Map.IM.Forms.Events
{
    public class RecordMovedEventArgs : EventArgs
    {
    }
}
