// Stand-in for the Industry Model's ToolBarEventArgs: the tool bar of a form, handed to its plug-ins to add buttons.
using System;

namespace Autodesk.Map.IM.Forms.Events
{

    public class ToolBarEventArgs : EventArgs
    {
        /// <summary>The form's tool bar.</summary>
        public ToolBar ToolBar { get; set; } = new ToolBar();
    }
}
