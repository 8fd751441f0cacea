// Stand-in for the Industry Model's Autodesk.Map.IM.Events.JobStateCancelEventHandler: a handler
// of the connection's JobStateChanging event.
namespace Autodesk.Map.IM.Events
{
    public delegate void JobStateCancelEventHandler(object sender, JobStateCancelEventArgs e);
}
