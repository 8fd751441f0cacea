// Stand-in for the Industry Model's MapObjects: temporary graphics drawn over the map.
namespace Autodesk.Map.IM.Map
{
    public class MapObjects
    {
    }
}
