// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Events.MenuItemClickEventHandler.
namespace Autodesk.Map.IM.Forms.Events
{
    public delegate void MenuItemClickEventHandler(object sender, MenuItemClickEventArgs e);
}
