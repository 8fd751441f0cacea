// Stand-in for the Industry Model's JobTopic: a topic of a job with the job state it is in.
namespace Autodesk.Map.IM.Data.Jobs3
{
    public class JobTopic
    {
        internal JobTopic(Topic topic, long currentJobStateID)
        {
            Topic = topic;
            CurrentJobStateID = currentJobStateID;
        }

        public Topic Topic { get; }

        public long CurrentJobStateID { get; }
    }
}
