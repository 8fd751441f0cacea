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

        public override SegmentType SegmentType => SegmentType.Arc;

        /// <summary>Whether the arc turns clockwise from start through middle to end.</summary>
        public bool Clockwise => new Vector2D(Start, Middle).CrossProduct(new Vector2D(Middle, End)) < 0;

        /// <summary>The circle through start, middle and end.</summary>
        public Circle2D Circle
        {
            get
            {
                double ax = Start.X, ay = Start.Y, bx = Middle.X, by = Middle.Y, cx = End.X, cy = End.Y;
                var d = 2 * (ax * (by - cy) + bx * (cy - ay) + cx * (ay - by));
                var ux = ((ax * ax + ay * ay) * (by - cy) + (bx * bx + by * by) * (cy - ay) + (cx * cx + cy * cy) * (ay - by)) / d;
                var uy = ((ax * ax + ay * ay) * (cx - bx) + (bx * bx + by * by) * (ax - cx) + (cx * cx + cy * cy) * (bx - ax)) / d;
                var center = new Point2D(ux, uy);
                return new Circle2D(center, center.DistanceTo(Start));
            }
        }

        /// <summary>The length along the arc.</summary>
        public override double CalculateLength()
        {
            var circle = Circle;
            var chord = Start.DistanceTo(End);
            var angle = 2 * System.Math.Asin(System.Math.Min(1, chord / (2 * circle.Radius)));
            // The middle point beyond the chord's centre side makes the arc the larger one.
            var centerSide = new Vector2D(Start, End).CrossProduct(new Vector2D(Start, circle.Center));
            var middleSide = new Vector2D(Start, End).CrossProduct(new Vector2D(Start, Middle));
            return (centerSide * middleSide > 0 ? 2 * System.Math.PI - angle : angle) * circle.Radius;
        }
    }
}
