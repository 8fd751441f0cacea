// Stand-in for the Industry Model's Circle2D: a circle of the plane.
namespace Autodesk.Map.IM.PlaneGeometry
{
    public class Circle2D
    {
        public Circle2D(Point2D center, double radius)
        {
            Center = center;
            Radius = radius;
        }

        public Point2D Center { get; }

        public double Radius { get; }
    }
}
