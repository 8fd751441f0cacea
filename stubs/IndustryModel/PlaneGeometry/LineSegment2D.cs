// Stand-in for the Industry Model's LineSegment2D: a straight segment of a plane line.
namespace Autodesk.Map.IM.PlaneGeometry
{
    public class LineSegment2D
    {
        public LineSegment2D(Point2D start, Point2D end)
        {
            Start = start;
            End = end;
        }

        public Point2D Start { get; }

        public Point2D End { get; }
    }
}
