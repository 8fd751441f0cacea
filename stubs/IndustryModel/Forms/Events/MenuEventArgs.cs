// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Events.MenuEventArgs: the menu of a form,
// handed to its dialog plug-ins to add their items.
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
