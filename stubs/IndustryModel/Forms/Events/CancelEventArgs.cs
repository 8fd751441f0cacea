// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Events.CancelEventArgs: an event a handler
// may cancel.
using System;

namespace Autodesk.Map.IM.Forms.Events
{
    public class CancelEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }
}
