// Stand-in for the Industry Model's Autodesk.Map.IM.Events.JobStateCancelEventArgs: a job about
// to enter a new state; a handler may cancel the change.
using System.ComponentModel;
using Autodesk.Map.IM.Data.Jobs3;

namespace Autodesk.Map.IM.Events
{
    public class JobStateCancelEventArgs : CancelEventArgs
    {
        public JobStateCancelEventArgs(Job job, JobState newState)
        {
            Job = job;
            NewState = newState;
        }

        public Job Job { get; }

        public JobState NewState { get; }
    }
}
