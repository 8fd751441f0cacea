// Stand-in for the Industry Model's ArcSegment2D: a circular arc segment of a plane line, through a middle point.
namespace Autodesk.Map.IM.PlaneGeometry
{
    public class ArcSegment2D : LineSegment2D
    {
        public ArcSegment2D(Point2D start, Point2D middle, Point2D end) : base(start, end)
        {
            Middle = middle;
        }

        public Point2D Middle { get; }
    }
}
