// The jobs of the document: the user moves a job into another state (deleting it, when the state is
// a delete state); the plug-ins hear of it before and after.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>JOBSTATE JOBID STATEID answers...: moves the job's topics into the job state; the answers go to the windows the plug-ins open.</summary>
        [HostAction("JOBSTATE")]
        public void ChangeJobState(IList<string> words)
        {
            var connection = Document.Connection;
            var job = connection.Jobs[long.Parse(words[0])] ?? throw new ArgumentException($"The document has no job {words[0]}.");
            var state = connection.JobStates[long.Parse(words[1])] ?? throw new ArgumentException($"The document has no job state {words[1]}.");
            var changed = false;
            RunInWorkflow(words.Skip(2), () => changed = connection.ChangeJobState(job, state));
            output.WriteLine(changed ? $"Job {job.Name} is {state.Name}" + (state.DeleteState ? " (deleted)" : string.Empty) : $"Job {job.Name}: the change to {state.Name} was cancelled");
        }
    }
}
