// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Events.UnloadEventHandler: a page being
// left, which a handler may cancel.
namespace Autodesk.Map.IM.Forms.Events
{
    public delegate void UnloadEventHandler(object sender, CancelEventArgs e);
}
