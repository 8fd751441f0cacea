// Stand-in for the Industry Model's Autodesk.Map.IM.Exception.DbException.FeatureOutsideJobPerimeterException:
// a write of a feature outside the job's perimeter.
namespace Autodesk.Map.IM.Exception.DbException
{
    public class FeatureOutsideJobPerimeterException : System.Exception
    {
        public FeatureOutsideJobPerimeterException(string message)
            : base(message)
        {
        }
    }
}
