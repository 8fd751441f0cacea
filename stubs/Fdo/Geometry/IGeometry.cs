// Stand-in for FDO's OSGeo.FDO.Geometry.IGeometry.
namespace OSGeo.FDO.Geometry
{
    public interface IGeometry
    {
        Common.GeometryType DerivedType { get; }

        /// <summary>The geometry as WKT.</summary>
        string Text { get; }
    }
}
