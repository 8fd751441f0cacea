// Stand-in for the Industry Model's IntersectionType: how an intersection relates its features.
namespace Autodesk.Map.IM.Data
{
    public enum IntersectionType
    {
        Geometrical,
        Attributive,
    }
}
