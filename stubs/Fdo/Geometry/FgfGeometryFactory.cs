// Stand-in for FDO's OSGeo.FDO.Geometry.FgfGeometryFactory: makes geometries and their FGF bytes.
namespace OSGeo.FDO.Geometry
{
    public class FgfGeometryFactory
    {
        public IDirectPosition CreatePositionXY(double x, double y) =>
            new FdoGeometry(Common.GeometryType.GeometryType_Point, new[] { new[] { new[] { x, y } } });

        public IPoint CreatePoint(IDirectPosition position) =>
            new FdoGeometry(Common.GeometryType.GeometryType_Point, new[] { new[] { new[] { position.X, position.Y } } });

        /// <summary>
        /// Here an envelope is its rectangle polygon, which CreateGeometry returns as-is; FDO
        /// envelopes are separate bounds objects.
        /// </summary>
        public IEnvelope CreateEnvelopeXY(double minX, double minY, double maxX, double maxY) =>
            new FdoGeometry(Common.GeometryType.GeometryType_Polygon, new[] { new[] { new[] { minX, minY }, new[] { maxX, minY }, new[] { maxX, maxY }, new[] { minX, maxY }, new[] { minX, minY } } });

        /// <summary>The envelope's rectangle as a polygon.</summary>
        public IGeometry CreateGeometry(IEnvelope envelope) => (FdoGeometry)envelope;

        public byte[] GetFgf(IGeometry geometry) => ((FdoGeometry)geometry).ToFgf();

        public IGeometry CreateGeometryFromFgf(byte[] fgf) => FdoGeometry.FromFgf(fgf);
    }
}
