// Stand-in for FDO's OSGeo.FDO.Geometry.IPolygon.
namespace OSGeo.FDO.Geometry
{
    public interface IPolygon : IGeometry
    {
        int InteriorRingCount { get; }
    }
}
