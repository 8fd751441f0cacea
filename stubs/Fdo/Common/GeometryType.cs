// Stand-in for FDO's OSGeo.FDO.Common.GeometryType: the kinds of geometry. The MapGuide
// geometries of the stand-in (stubs/Map) report the same numbers as their GeometryType.
namespace OSGeo.FDO.Common
{
    public enum GeometryType
    {
        GeometryType_Point = 1,
        GeometryType_LineString = 2,
        GeometryType_Polygon = 3,
        GeometryType_MultiPoint = 4,
        GeometryType_MultiLineString = 5,
        GeometryType_MultiPolygon = 6,
        GeometryType_MultiGeometry = 7,
        GeometryType_CurveString = 10,
        GeometryType_MultiCurveString = 11,
        GeometryType_CurvePolygon = 12,
        GeometryType_MultiCurvePolygon = 13,
    }
}
