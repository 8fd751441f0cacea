// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Events.MenuEventHandler.
namespace Autodesk.Map.IM.Forms.Events
{
    public delegate void MenuEventHandler(object sender, MenuEventArgs e);
}
