// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Events.MenusEventArgs: the host's menus,
// handed to the plug-ins to add their items.
using System;

namespace Autodesk.Map.IM.Forms.Events
{
    public class MenusEventArgs : EventArgs
    {
        public MenusEventArgs(Menus menus)
        {
            Menus = menus;
        }

        public Menus Menus { get; }
    }
}
