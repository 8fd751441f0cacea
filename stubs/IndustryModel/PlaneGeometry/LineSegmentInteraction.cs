// Stand-in for the Industry Model's Autodesk.Map.IM.PlaneGeometry.LineSegmentInteraction: a place
// where two plane lines meet.
namespace Autodesk.Map.IM.PlaneGeometry
{
    public class LineSegmentInteraction
    {
        public LineSegmentInteraction(Point2D location)
        {
            Location = location;
        }

        public Point2D Location { get; }
    }
}
