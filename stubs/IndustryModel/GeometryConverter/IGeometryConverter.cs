// Stand-in for the Industry Model's Autodesk.Map.IM.GeometryConverter.IGeometryConverter: converts a
// feature's geometry to a text format.
namespace Autodesk.Map.IM.GeometryConverter
{
    public interface IGeometryConverter
    {
        bool CanConvertTo(Graphic.Geometry geometry);

        object ConvertTo(Graphic.Geometry geometry);
    }
}
