// Stand-in for the Industry Model's Point2D: a point of the plane.
namespace Autodesk.Map.IM.PlaneGeometry
{
    public struct Point2D
    {
        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }
    }
}
