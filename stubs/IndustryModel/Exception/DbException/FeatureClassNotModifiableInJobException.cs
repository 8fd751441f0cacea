// Stand-in for the Industry Model's Autodesk.Map.IM.Exception.DbException.FeatureClassNotModifiableInJobException:
// a write to a feature class the job may not change.
namespace Autodesk.Map.IM.Exception.DbException
{
    public class FeatureClassNotModifiableInJobException : System.Exception
    {
        public FeatureClassNotModifiableInJobException(string message)
            : base(message)
        {
        }
    }
}
