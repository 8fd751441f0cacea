// Stand-in for the Industry Model's ToolBarEventArgs: the tool bar of a form, handed to its plug-ins to add buttons.
using System;

namespace Autodesk.Map.IM.Forms.Events
{

    public class ToolBarEventArgs : EventArgs
    {
        public ToolBarEventArgs(ToolBar toolBar)
        {
            ToolBar = toolBar;
        }

        public ToolBar ToolBar { get; }
    }
}
