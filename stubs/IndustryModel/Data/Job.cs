// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Job: a job of a job-enabled document.
namespace Autodesk.Map.IM.Data
{
    public class Job
    {
        public Job(long id)
        {
            ID = id;
        }

        public long ID { get; }
    }
}
