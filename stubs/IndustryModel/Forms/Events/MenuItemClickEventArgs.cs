// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Events.MenuItemClickEventArgs: a click on a
// menu item.
using System;

namespace Autodesk.Map.IM.Forms.Events
{
    public class MenuItemClickEventArgs : EventArgs
    {
    }
}
