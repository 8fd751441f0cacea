// Stand-in for the Industry Model's Autodesk.Map.IM.Exception.DbException.JobIsReadOnlyException: a write to
// a job that is read-only.
namespace Autodesk.Map.IM.Exception.DbException
{
    public class JobIsReadOnlyException : System.Exception
    {
        public JobIsReadOnlyException(string message)
            : base(message)
        {
        }
    }
}
