// Stand-in for the Industry Model's Autodesk.Map.IM.PlaneGeometry.PointsCollinearException: points
// that must span a circle (an arc's) lie on one straight line.
namespace Autodesk.Map.IM.PlaneGeometry
{
    public class PointsCollinearException : InvalidGeometryException
    {
        public PointsCollinearException(string message) : base(message)
        {
        }
    }
}
