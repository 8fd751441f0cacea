// Stand-in for MapGuide's OSGeo.MapGuide.MgFeaturePropertyType: the kinds of property definitions.
namespace OSGeo.MapGuide
{
    public static class MgFeaturePropertyType
    {
        public const int DataProperty = 1;
        public const int GeometricProperty = 2;
    }
}
