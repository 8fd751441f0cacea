// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Events.ToolBarEventHandler.
namespace Autodesk.Map.IM.Forms.Events
{
    public delegate void ToolBarEventHandler(object sender, ToolBarEventArgs e);
}
