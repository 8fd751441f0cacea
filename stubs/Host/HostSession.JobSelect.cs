// The job list of the document: the user selects the job to work in.
using System;
using System.Collections.Generic;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>JOB ID: selects the job of that ID in the document's job list.</summary>
        [HostAction("JOB")]
        public void SelectJob(IList<string> words)
        {
            var job = Document.Connection.Jobs[ParseFid(words[0])] ?? throw new ArgumentException($"There is no job {words[0]}.");
            Document.Connection.Jobs.Selected = job;
            output.WriteLine($"Selected job {job.ID} {job.Name}");
        }
    }
}
