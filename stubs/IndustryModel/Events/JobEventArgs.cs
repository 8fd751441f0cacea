// Stand-in for the Industry Model's Autodesk.Map.IM.Events.JobEventArgs: the job an event is about.
using System;

namespace Autodesk.Map.IM.Events
{
    public class JobEventArgs : EventArgs
    {
        public JobEventArgs(long jobId)
        {
            JobId = jobId;
        }

        public JobEventArgs(Data.Jobs3.Job job) : this(job.ID)
        {
            Job = job;
        }

        public long JobId { get; }

        /// <summary>The job, when the event was raised with it.</summary>
        public Data.Jobs3.Job Job { get; }
    }
}
