// Stand-in for the Industry Model's MenuItemEventArgs: a context menu item was clicked.
namespace Autodesk.Map.IM.Forms.UserControls.MenuAttributes
{
    public class MenuItemEventArgs : System.EventArgs
    {
    }
}
