/*
 * Builds an FDO point from the X and Y of an Autodesk point and adds its FGF bytes to an insert
 * command as the geometric property's value; a null argument returns without any change.
 */
using OSGeo.FDO.Commands;
using OSGeo.FDO.Commands.Feature;
using OSGeo.FDO.Expression;
using OSGeo.FDO.Geometry;
using OSGeo.FDO.Schema;

namespace BELDERIX.IM.Data.Export.SDF.Converters
{
    public class PointGeomConverter : IGeometryConverter
    {
        public void InsertGeometry(IInsert insert, GeometricPropertyDefinition propertyDefinition, Autodesk.Map.IM.Graphic.Geometry geom)
        {
            if (insert == null || propertyDefinition == null || geom == null)
            {
                return;
            }

            FgfGeometryFactory sdfgeometryFactory = new FgfGeometryFactory();

            Autodesk.Map.IM.Graphic.Point itbPoint = geom as Autodesk.Map.IM.Graphic.Point;


            // Only X and Y are copied, so the point is always written two-dimensional, whatever
            // the source holds.
            IDirectPosition pos = sdfgeometryFactory.CreatePositionXY(itbPoint.X, itbPoint.Y);
            IGeometry geometry = sdfgeometryFactory.CreatePoint(pos);

            byte[] geomBytes = sdfgeometryFactory.GetFgf(geometry);
            PropertyValue geomVal = new PropertyValue(propertyDefinition.Name, new GeometryValue(geomBytes));
            insert.PropertyValues.Add(geomVal);
        }
    }
}
