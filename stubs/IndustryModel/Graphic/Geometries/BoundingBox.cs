// Stand-in for the Industry Model's Autodesk.Map.IM.Graphic.Geometries.BoundingBox. The project only
// names it in a using alias, so it holds no members.
namespace Autodesk.Map.IM.Graphic.Geometries
{
    public class BoundingBox
    {
    }
}
