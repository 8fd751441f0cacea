// The jobs of the document, one topic at a time: the user moves one topic of a job into another
// state; the plug-ins hear of it before.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>JOBTOPICSTATE JOBID TOPIC STATEID answers...: moves the job's topic (by name) into the job state; the answers go to the windows the plug-ins open.</summary>
        [HostAction("JOBTOPICSTATE")]
        public void ChangeJobTopicState(IList<string> words)
        {
            var connection = Document.Connection;
            var job = connection.Jobs[long.Parse(words[0])] ?? throw new ArgumentException($"The document has no job {words[0]}.");
            var jobTopic = job.JobTopics.FirstOrDefault(t => string.Equals(t.Topic?.Name, words[1], StringComparison.OrdinalIgnoreCase)) ?? throw new ArgumentException($"Job {job.Name} has no topic {words[1]}.");
            var state = connection.JobStates[long.Parse(words[2])] ?? throw new ArgumentException($"The document has no job state {words[2]}.");
            var changed = false;
            RunInWorkflow(words.Skip(3), () => changed = connection.Jobs.ChangeJobTopicState(jobTopic, state));
            output.WriteLine(changed ? $"Topic {jobTopic.Topic.Name} of job {job.Name} is {state.Name}" : $"Topic {jobTopic.Topic.Name} of job {job.Name}: the change to {state.Name} was cancelled");
        }
    }
}
