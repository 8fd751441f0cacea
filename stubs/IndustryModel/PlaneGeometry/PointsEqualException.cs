// Stand-in for the Industry Model's Autodesk.Map.IM.PlaneGeometry.PointsEqualException: points that
// must differ (e.g. of an arc) are equal.
namespace Autodesk.Map.IM.PlaneGeometry
{
    public class PointsEqualException : InvalidGeometryException
    {
        public PointsEqualException(string message) : base(message)
        {
        }
    }
}
