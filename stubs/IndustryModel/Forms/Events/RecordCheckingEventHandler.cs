// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Events.RecordCheckingEventHandler.
namespace Autodesk.Map.IM.Forms.Events
{
    public delegate void RecordCheckingEventHandler(object sender, RecordCheckingEventArgs e);
}
