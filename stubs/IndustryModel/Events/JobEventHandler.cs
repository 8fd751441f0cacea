// Stand-in for the Industry Model's Autodesk.Map.IM.Events.JobEventHandler: a handler of a job event
// of a connection.
namespace Autodesk.Map.IM.Events
{
    public delegate void JobEventHandler(object sender, JobEventArgs e);
}
