// Stand-in for MapGuide's OSGeo.MapGuide.MgGeometryComponentType: the kinds of parts that curves
// and polygons are made of. The numbers are those the project's own code compares with (129 to
// 132, e.g. 131 for a linear and 130 for an arc segment).
namespace OSGeo.MapGuide
{
    public static class MgGeometryComponentType
    {
        public const int LinearRing = 129;
        public const int ArcSegment = 130;
        public const int LinearSegment = 131;
        public const int CurveRing = 132;
        public const int Ring = 133;
    }
}
