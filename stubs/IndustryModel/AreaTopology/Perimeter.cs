// Stand-in for the Industry Model's Perimeter: a closed boundary built from the lines of an area.
namespace Autodesk.Map.IM.AreaTopology
{
    public class Perimeter
    {
    }
}
