// Stand-in for FDO's OSGeo.FDO.Common.GeometricType: the kinds of geometry a geometric property takes (flags).
namespace OSGeo.FDO.Common
{
    [System.Flags]
    public enum GeometricType
    {
        GeometricType_Point = 1,
        GeometricType_Curve = 2,
        GeometricType_Surface = 4,
        GeometricType_Solid = 8,
    }
}
