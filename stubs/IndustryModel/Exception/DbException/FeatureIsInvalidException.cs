// Stand-in for the Industry Model's Autodesk.Map.IM.Exception.DbException.FeatureIsInvalidException:
// a feature's geometry is invalid (e.g. building a spatial index over it).
namespace Autodesk.Map.IM.Exception.DbException
{
    public class FeatureIsInvalidException : DatabaseException
    {
        public FeatureIsInvalidException(string message) : base(message, null)
        {
        }
    }
}
