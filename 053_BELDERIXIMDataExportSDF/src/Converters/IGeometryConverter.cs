/*
 * Common contract for writing one Autodesk geometry as the value of an FDO insert's geometric
 * property.
 */
namespace BELDERIX.IM.Data.Export.SDF.Converters
{
    public interface IGeometryConverter
    {
        void InsertGeometry(OSGeo.FDO.Commands.Feature.IInsert insert, OSGeo.FDO.Schema.GeometricPropertyDefinition propertyDefinition,
            Autodesk.Map.IM.Graphic.Geometry geom);
    }
}
