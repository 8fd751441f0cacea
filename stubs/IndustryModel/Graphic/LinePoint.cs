// Stand-in for the Industry Model's LinePoint: a point of a line with its interpretation.
namespace Autodesk.Map.IM.Graphic
{
    public class LinePoint : Point
    {
        public LinePoint(double x, double y) : this(x, y, Interpretations.Linear)
        {
        }

        public LinePoint(double x, double y, Interpretations interpretation) : base(x, y)
        {
            Interpretation = interpretation;
        }

        public LinePoint(double x, double y, double z, Interpretations interpretation) : this(x, y, interpretation)
        {
            Z = z;
        }

        public LinePoint(Point point, Interpretations interpretation)
            : this(point.X, point.Y, interpretation)
        {
            Z = point.Z;
        }

        public Interpretations Interpretation { get; set; }

        /// <summary>The vertex as a line point (itself when it is one).</summary>
        internal static LinePoint Of(Point point) => point as LinePoint ?? new LinePoint(point.X, point.Y) { Z = point.Z };
    }
}
