// Stand-in for FDO's OSGeo.FDO.Geometry.IPoint.
namespace OSGeo.FDO.Geometry
{
    public interface IPoint : IGeometry
    {
        IDirectPosition Position { get; }
    }
}
