// Stand-in for the Industry Model's Autodesk.Map.IM.Events.JobStateEventHandler.
namespace Autodesk.Map.IM.Events
{
    public delegate void JobStateEventHandler(object sender, JobStateEventArgs e);
}
