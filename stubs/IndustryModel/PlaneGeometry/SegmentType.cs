// Stand-in for the Industry Model's SegmentType: whether a segment of a plane line is straight or an arc.
namespace Autodesk.Map.IM.PlaneGeometry
{
    public enum SegmentType
    {
        Straight,
        Arc,
    }
}
