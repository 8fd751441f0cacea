// Stand-in for the Industry Model's Autodesk.Map.IM.Events.JobTopicStateCancelEventHandler: a handler
// of the job list's JobTopicStateChanging event.
namespace Autodesk.Map.IM.Events
{
    public delegate void JobTopicStateCancelEventHandler(object sender, JobTopicStateCancelEventArgs e);
}
