// Stand-in for the Industry Model's Autodesk.Map.IM.LRS.API.Axis: a linear reference axis made of
// measured segments; a measure gives the point along the segment that holds it.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.LRS.API.Tracing;
using Autodesk.Map.IM.PlaneGeometry;

namespace Autodesk.Map.IM.LRS.API
{
    public class Axis
    {
        public Axis(bool calculateSideOffsets, Graph<ISegment> graph)
        {
        }

        public List<ISegment> Segments { get; } = new List<ISegment>();

        /// <summary>Turns the axis round: the segments run the other way, the measures keep their range.</summary>
        public void ReverseAxis()
        {
            if (Segments.Count == 0)
            {
                return;
            }
            double low = Segments.Min(s => System.Math.Min(s.MeasureStart.Value, s.MeasureEnd.Value));
            double high = Segments.Max(s => System.Math.Max(s.MeasureStart.Value, s.MeasureEnd.Value));
            foreach (var segment in Segments.OfType<Segment>())
            {
                var points = segment.Line.Points.AsEnumerable().Reverse().ToList();
                segment.Line = new Graphic.LineString(points);
                var start = segment.MeasureStart;
                segment.MeasureStart = new DoubleWithTolerance(low + high - segment.MeasureEnd.Value, segment.MeasureEnd.Tolerance);
                segment.MeasureEnd = new DoubleWithTolerance(low + high - start.Value, start.Tolerance);
            }
            Segments.Reverse();
        }

        /// <summary>The point at that measure (offset sideways to the left by the offset) and the direction there; false when no segment holds the measure.</summary>
        public bool TryGetPoint(double measure, double offset, ref Graphic.Point point, ref MathOrientation orientation, object options)
        {
            foreach (var segment in Segments)
            {
                double start = segment.MeasureStart.Value, end = segment.MeasureEnd.Value;
                double tolerance = segment.MeasureStart.Tolerance?.Distance ?? 0;
                if (measure < System.Math.Min(start, end) - tolerance || measure > System.Math.Max(start, end) + tolerance || segment.Line.Points.Count < 2)
                {
                    continue;
                }
                double along = end == start ? 0 : (measure - start) / (end - start) * segment.Line.Length;
                along = System.Math.Max(0, System.Math.Min(segment.Line.Length, along));
                var points = segment.Line.Points;
                for (int i = 1; i < points.Count; i++)
                {
                    var a = points[i - 1];
                    var b = points[i];
                    double length = System.Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));
                    if (along <= length || i == points.Count - 1)
                    {
                        double f = length == 0 ? 0 : System.Math.Min(1, along / length);
                        double angle = System.Math.Atan2(b.Y - a.Y, b.X - a.X);
                        point = new Graphic.Point(a.X + (b.X - a.X) * f - System.Math.Sin(angle) * offset, a.Y + (b.Y - a.Y) * f + System.Math.Cos(angle) * offset)
                        {
                            Z = a.Z + (b.Z - a.Z) * f,
                        };
                        orientation = new MathOrientation(angle, false);
                        return true;
                    }
                    along -= length;
                }
            }
            return false;
        }
    }
}
