// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.SegmentType: the kind of a polyline
// segment.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum SegmentType
    {
        Line = 0,
        Arc = 1,
        Coincident = 2,
        Point = 3,
        Empty = 4,
    }
}
