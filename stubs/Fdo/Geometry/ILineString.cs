// Stand-in for FDO's OSGeo.FDO.Geometry.ILineString.
namespace OSGeo.FDO.Geometry
{
    public interface ILineString : IGeometry
    {
        int Count { get; }
    }
}
