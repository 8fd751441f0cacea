// Stand-in for the Industry Model's Straight2D: an endless straight line through a point in a direction.
namespace Autodesk.Map.IM.PlaneGeometry
{
    public class Straight2D
    {
        public Straight2D(Point2D point, Vector2D direction)
        {
            Point = point;
            Direction = direction;
        }

        public Point2D Point { get; }

        public Vector2D Direction { get; }
    }
}
