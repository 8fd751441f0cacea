// Stand-in for the Industry Model's MenuEventArgs: the menu of a form, handed to its plug-ins to add items.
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
