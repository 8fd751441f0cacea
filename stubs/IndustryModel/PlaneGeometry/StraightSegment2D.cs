// Stand-in for the Industry Model's StraightSegment2D: a straight segment between two points.
namespace Autodesk.Map.IM.PlaneGeometry
{
    public class StraightSegment2D : LineSegment2D
    {
        public StraightSegment2D(Point2D start, Point2D end) : base(start, end)
        {
        }
    }
}
