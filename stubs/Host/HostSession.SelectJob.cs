// The host's job list: the user selects the job to work in.
using System;
using System.Collections.Generic;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>JOB ID: selects the job of that ID in the open document.</summary>
        [HostAction("JOB")]
        public void SelectJob(IList<string> words)
        {
            Document.Connection.Jobs.Selected = Document.Connection.Jobs[long.Parse(words[0])] ?? throw new ArgumentException($"The document has no job {words[0]}.");
            output.WriteLine($"Selected job {Document.Connection.Jobs.Selected.ID} {Document.Connection.Jobs.Selected.Name}");
        }
    }
}
