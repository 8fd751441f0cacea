// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.LinePoint: a point of a line and how the
// line reaches it.
namespace Autodesk.Map.IM.Graphic
{
    public class LinePoint : Point
    {
        public LinePoint(Point point, Interpretations interpretation)
            : base(point.X, point.Y)
        {
            Z = point.Z;
            Interpretation = interpretation;
        }

        public Interpretations Interpretation { get; }
    }
}
