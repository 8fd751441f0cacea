// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Events.MenusEventHandler.
namespace Autodesk.Map.IM.Forms.Events
{
    public delegate void MenusEventHandler(object sender, MenusEventArgs e);
}
