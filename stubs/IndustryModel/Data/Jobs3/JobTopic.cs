// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Jobs3.JobTopic: a topic taking part in a
// job, a row of TB_JOB_TOPIC (ID, JOB_ID, TOPIC_ID); its state is its latest row in
// TB_JOB_TOPIC_STATE (JOB_TOPIC_ID, JOB_STATE_ID).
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
    }
}
