// Stand-in for the Industry Model's LineSegment2D: a segment of a plane line (straight unless an arc's).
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

        public virtual SegmentType SegmentType => SegmentType.Straight;

        /// <summary>The length along the segment.</summary>
        public virtual double CalculateLength() => Start.DistanceTo(End);
    }
}
