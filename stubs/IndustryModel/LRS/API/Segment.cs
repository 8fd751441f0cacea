// Stand-in for the Industry Model's Autodesk.Map.IM.LRS.API.Segment: a line of an axis whose
// measures run from MeasureStart at its start to MeasureEnd at its end.
using Autodesk.Map.IM.PlaneGeometry;

namespace Autodesk.Map.IM.LRS.API
{
    public class Segment : ISegment
    {
        public Segment(long id, Graphic.LineString line, Tolerance tolerance, int dimension)
        {
            Id = id;
            Line = line;
            Tolerance = tolerance;
        }

        public long Id { get; }

        public Graphic.LineString Line { get; internal set; }

        public Tolerance Tolerance { get; }

        public DoubleWithTolerance MeasureStart { get; set; }

        public DoubleWithTolerance MeasureEnd { get; set; }
    }
}
