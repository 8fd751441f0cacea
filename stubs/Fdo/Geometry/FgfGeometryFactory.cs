// Stand-in for FDO's OSGeo.FDO.Geometry.FgfGeometryFactory: makes geometries and their FGF bytes.
namespace OSGeo.FDO.Geometry
{
    public class FgfGeometryFactory
    {
        public IDirectPosition CreatePositionXY(double x, double y) =>
            new FdoGeometry(Common.GeometryType.GeometryType_Point, new[] { new[] { new[] { x, y } } });

        public IPoint CreatePoint(IDirectPosition position) =>
            new FdoGeometry(Common.GeometryType.GeometryType_Point, new[] { new[] { new[] { position.X, position.Y } } });

        public byte[] GetFgf(IGeometry geometry) => ((FdoGeometry)geometry).ToFgf();

        public IGeometry CreateGeometryFromFgf(byte[] fgf) => FdoGeometry.FromFgf(fgf);
    }
}
