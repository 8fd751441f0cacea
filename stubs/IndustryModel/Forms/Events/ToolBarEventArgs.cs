// Stand-in for the Industry Model's ToolBarEventArgs: the tool bar of a form, handed to its plug-ins to add buttons.
using System;

namespace Autodesk.Map.IM.Forms.Events
{

    public class ToolBarEventArgs : EventArgs
    {
        public ToolBarEventArgs()
        {
        }

        public ToolBarEventArgs(ToolBar toolBar)
        {
            ToolBar = toolBar;
        }

        /// <summary>The form's tool bar, to which the plug-ins add their buttons.</summary>
        public ToolBar ToolBar { get; set; }
    }

    public delegate void ToolBarEventHandler(object sender, ToolBarEventArgs e);
}
