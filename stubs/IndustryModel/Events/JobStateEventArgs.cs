// Stand-in for the Industry Model's Autodesk.Map.IM.Events.JobStateEventArgs: a job that has entered a new state.
using System;
using Autodesk.Map.IM.Data.Jobs3;

namespace Autodesk.Map.IM.Events
{
    public class JobStateEventArgs : EventArgs
    {
        public JobStateEventArgs(Job job, JobState newState)
        {
            Job = job;
            NewState = newState;
        }

        public Job Job { get; }

        public JobState NewState { get; }
    }
}
