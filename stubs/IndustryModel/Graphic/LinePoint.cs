// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.LinePoint: a vertex of a line or ring, with
// how the segment through it is drawn (an Arc vertex is the middle point of an arc).
namespace Autodesk.Map.IM.Graphic
{
    public class LinePoint : Point
    {
        public LinePoint(double x, double y)
            : base(x, y)
        {
        }

        public Interpretations Interpretation { get; set; } = Interpretations.Line;

        /// <summary>The vertex as a line point (itself when it is one).</summary>
        internal static LinePoint Of(Point point) => point as LinePoint ?? new LinePoint(point.X, point.Y) { Z = point.Z };
    }
}
