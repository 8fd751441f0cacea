// Stand-in for FDO's OSGeo.FDO.Geometry.IDirectPosition: a coordinate.
namespace OSGeo.FDO.Geometry
{
    public interface IDirectPosition
    {
        double X { get; }

        double Y { get; }
    }
}
