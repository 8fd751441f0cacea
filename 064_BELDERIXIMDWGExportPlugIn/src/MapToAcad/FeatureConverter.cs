/*
 * Turns MAP geometries into AutoCAD objects of the requested type T through the MAP geometry
 * converter, as 2D or 3D output.
 */
using GeoAcConverter = Autodesk.Map.IM.GeometryConverter.AutoCAD;
using GeoAcInt = Autodesk.Map.IM.GeometryConverter.API;
using GeoAb = Autodesk.Map.IM.Graphic;

namespace BELDERIX.IM.DWG.Export.PlugIn.MapToAcad
{
    static class FeatureConverter
    {
        internal static T ConvertMapToAcad<T>(GeoAb.Geometry geom)
        {
            // Casting through object lets the result be cast to any T; a result of another type
            // throws InvalidCastException.
            return (T)(object)new GeoAcConverter.Converter().ConvertTo(geom, typeof(T), GeoAcInt.Dimensionality.D2);
        }

        internal static T ConvertMapToAcad3d<T>(GeoAb.Geometry geom)
        {
            return (T)(object)new GeoAcConverter.Converter().ConvertTo(geom, typeof(T), GeoAcInt.Dimensionality.D3);
        }
    }
}
