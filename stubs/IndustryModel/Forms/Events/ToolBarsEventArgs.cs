// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Events.ToolBarsEventArgs: the tool bars a
// document plug-in adds its buttons to.
using System;

namespace Autodesk.Map.IM.Forms.Events
{
    public class ToolBarsEventArgs : EventArgs
    {
        public ToolBarsEventArgs(ToolBars toolBars)
        {
            ToolBars = toolBars;
        }

        public ToolBars ToolBars { get; }
    }
}
