// Stand-in for the Industry Model's Autodesk.Map.IM.SpaceGeometry.Polygon3D: a surface in space, by its
// outer ring.
namespace Autodesk.Map.IM.SpaceGeometry
{
    public class Polygon3D
    {
        public Polygon3D(Line3D outerRing)
        {
            OuterRing = outerRing;
        }

        public Line3D OuterRing { get; }
    }
}
