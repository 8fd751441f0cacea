// Stand-in for MapGuide's OSGeo.MapGuide.MgServiceType: the kinds of service.
namespace OSGeo.MapGuide
{
    public static class MgServiceType
    {
        public const int ResourceService = 0;
        public const int FeatureService = 2;
    }
}
