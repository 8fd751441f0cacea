// Stand-in for FDO's OSGeo.FDO.Geometry.IEnvelope: an extent, kept as its rectangle.
namespace OSGeo.FDO.Geometry
{
    public interface IEnvelope
    {
    }
}
