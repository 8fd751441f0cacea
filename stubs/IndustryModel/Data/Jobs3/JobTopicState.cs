// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Jobs3.JobTopicState: a state of one topic
// of a job, a row of TB_JOB_TOPIC_STATE (JOB_TOPIC_ID, JOB_STATE_ID).
namespace Autodesk.Map.IM.Data.Jobs3
{
    public class JobTopicState
    {
        internal JobTopicState(long jobTopicId, long jobStateId)
        {
            JobTopicID = jobTopicId;
            JobStateID = jobStateId;
        }

        public long JobTopicID { get; }

        public long JobStateID { get; }
    }
}
