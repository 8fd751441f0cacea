// Stand-in for the Industry Model's Autodesk.Map.IM.Events.JobTopicStateCancelEventArgs: one topic of
// a job about to enter a new state; a handler may cancel the change. TopicsJobEventFired tells that the
// change belongs to a change of the whole job, whose JobStateChanging has already been raised.
using System.ComponentModel;
using Autodesk.Map.IM.Data.Jobs3;

namespace Autodesk.Map.IM.Events
{
    public class JobTopicStateCancelEventArgs : CancelEventArgs
    {
        public JobTopicStateCancelEventArgs(JobTopic jobTopic, JobTopicState newJobTopicState, bool topicsJobEventFired)
        {
            JobTopic = jobTopic;
            NewJobTopicState = newJobTopicState;
            TopicsJobEventFired = topicsJobEventFired;
        }

        public JobTopic JobTopic { get; }

        public JobTopicState NewJobTopicState { get; }

        public bool TopicsJobEventFired { get; }
    }
}
