// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Jobs3.JobTopic: a topic taking part in a
// job, a row of TB_JOB_TOPIC (ID, JOB_ID, TOPIC_ID); its state is its latest row in
// TB_JOB_TOPIC_STATE (JOB_TOPIC_ID, JOB_STATE_ID).
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data.Jobs3
{
    public class JobTopic
    {
        internal JobTopic(long id, Topic topic, JobState currentJobState)
        {
            ID = id;
            Topic = topic;
            CurrentJobState = currentJobState;
        }

        public long ID { get; }

        public Topic Topic { get; }

        public JobState CurrentJobState { get; }

        public long? CurrentJobStateID => CurrentJobState?.ID;

        /// <summary>The job the topic takes part in.</summary>
        public Job Job { get; internal set; }

        /// <summary>The states a transition leads to from the topic's current state.</summary>
        public ICollection<JobState> ReachableJobStates =>
            Job.Connection.JobStateTransitions.Where(t => t.PredecessorStateID == CurrentJobStateID).Select(t => t.SuccessorState).ToList();
    }
}
