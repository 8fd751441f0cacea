// Stand-in for the Industry Model's Autodesk.Map.IM.SpaceGeometry.StraightSegment3D: a straight segment
// in space.
namespace Autodesk.Map.IM.SpaceGeometry
{
    public class StraightSegment3D : LineSegment3D
    {
        public StraightSegment3D(Point3D start, Point3D end) : base(start, end)
        {
        }
    }
}
