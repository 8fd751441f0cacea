// Stand-in for the Industry Model's Autodesk.Map.IM.Data.JobList: the jobs of a document and the one
// the user works in (none in a document without jobs).
namespace Autodesk.Map.IM.Data
{
    public class JobList
    {
        public Job Selected { get; set; }
    }
}
