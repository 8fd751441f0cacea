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

        public long JobId { get; }
    }
}
