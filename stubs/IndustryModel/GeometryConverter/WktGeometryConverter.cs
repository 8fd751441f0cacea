// Stand-in for the Industry Model's WKT geometry converter: a geometry as its WKT text.
namespace Autodesk.Map.IM.GeometryConverter
{
    internal sealed class WktGeometryConverter : IGeometryConverter
    {
        public bool CanConvertTo(Graphic.Geometry geometry) => geometry != null;

        public object ConvertTo(Graphic.Geometry geometry) => geometry.ToWkt();
    }
}
