// Stand-in for the Industry Model's Autodesk.Map.IM.LRS.API.ISegment: a measured piece of an axis.
using Autodesk.Map.IM.PlaneGeometry;

namespace Autodesk.Map.IM.LRS.API
{
    public interface ISegment
    {
        Graphic.LineString Line { get; }

        DoubleWithTolerance MeasureStart { get; set; }

        DoubleWithTolerance MeasureEnd { get; set; }
    }
}
