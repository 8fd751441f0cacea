// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Jobs3.JobStateCancelEventHandler: a handler
// of the connection's JobStateChanging event.
namespace Autodesk.Map.IM.Data.Jobs3
{
    public delegate void JobStateCancelEventHandler(object sender, JobStateCancelEventArgs e);
}
