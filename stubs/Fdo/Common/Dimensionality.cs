// Stand-in for FDO's dimensionality of coordinates.
namespace OSGeo.FDO.Common
{
    public enum Dimensionality
    {
        XY = 0,
        Z = 1,
        M = 2,
    }
}
