// Stand-in for the Industry Model's Autodesk.Map.IM.Exception.DbException.FeatureClassNotInJobException:
// a write to a feature class that is not in the job.
namespace Autodesk.Map.IM.Exception.DbException
{
    public class FeatureClassNotInJobException : System.Exception
    {
        public FeatureClassNotInJobException(string message)
            : base(message)
        {
        }
    }
}
