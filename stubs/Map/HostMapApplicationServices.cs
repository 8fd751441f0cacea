// Stand-in for Map 3D's Autodesk.Gis.Map.HostMapApplicationServices: the way to the running Map
// application.
namespace Autodesk.Gis.Map
{
    public static class HostMapApplicationServices
    {
        public static MapApplication Application { get; } = new MapApplication();
    }
}
