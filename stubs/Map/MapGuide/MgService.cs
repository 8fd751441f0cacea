// Stand-in for MapGuide's OSGeo.MapGuide.MgService: the base of the services AcMapServiceFactory hands out.
namespace OSGeo.MapGuide
{
    public abstract class MgService
    {
    }
}
