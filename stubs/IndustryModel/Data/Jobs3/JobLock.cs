// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Jobs3.JobLock: selects a job for a while;
// disposing the lock selects the job that was selected before.
using System;

namespace Autodesk.Map.IM.Data.Jobs3
{
    public sealed class JobLock : IDisposable
    {
        private readonly TBConnection connection;
        private readonly Job previous;

        private JobLock(TBConnection connection, Job previous)
        {
            this.connection = connection;
            this.previous = previous;
        }

        /// <summary>The lock with the job selected; null (and why) when the job cannot be selected.</summary>
        public static IDisposable SetAndLockTemporaryJob(TBConnection connection, Job job, out string failureMessage)
        {
            var previous = connection.Jobs.Selected;
            if (!connection.Jobs.SetSelectedJob(job))
            {
                failureMessage = "No job to select.";
                return null;
            }
            failureMessage = null;
            return new JobLock(connection, previous);
        }

        public void Dispose() => connection.Jobs.Selected = previous;
    }
}
