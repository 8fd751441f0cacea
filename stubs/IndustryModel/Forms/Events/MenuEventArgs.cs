// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Events.MenuEventArgs: one menu (a form's
// menu), handed to the plug-ins to add their items.
using System;

namespace Autodesk.Map.IM.Forms.Events
{
    public class MenuEventArgs : EventArgs
    {
        public MenuEventArgs(Menu menu)
        {
            Menu = menu;
        }

        public Menu Menu { get; }
    }
}
