/*
 * Converts an Autodesk line string into an FDO line string and adds its FGF bytes to an insert
 * command as the value of the named geometric property. A null argument, or a line that cannot be
 * converted, returns early and leaves the insert unchanged.
 */
using System;
using Autodesk.Map.IM.GeometryConverter;
using Autodesk.Map.IM.GeometryConverter.Fdo;
using Autodesk.Map.IM.Graphic;
using OSGeo.FDO.Commands;
using OSGeo.FDO.Commands.Feature;
using OSGeo.FDO.Expression;
using OSGeo.FDO.Geometry;
using OSGeo.FDO.Schema;

namespace BELDERIX.IM.Data.Export.SDF.Converters
{
    public class LineSpatialDataFileGeomConverter : IGeometryConverter
    {
        public void InsertGeometry(IInsert insert, GeometricPropertyDefinition propertyDefinition, Geometry geom)
        {
            if ( insert == null || propertyDefinition == null || geom == null)
            {
                return;
            }

            Converter geomConverter = new Converter();
            // Input that is not a LineString throws on this cast, outside the try block.
            LineString sdfGeom = (LineString)geom;

            if (!geomConverter.CanConvertTo(sdfGeom))
            {
                return;
            }

            try
            {
                // The native pointer returned by ConvertTo is wrapped in a managed ILineString;
                // arcs are not linearized on this path.
                ILineString sdfLine = ObjectFactory.CreateILineString(
                    (IntPtr)geomConverter.ConvertTo(sdfGeom), true);

                FgfGeometryFactory sdfgeometryFactory = new FgfGeometryFactory();
                byte[] geomBytes = sdfgeometryFactory.GetFgf(sdfLine);
                PropertyValue geomVal = new PropertyValue(propertyDefinition.Name, new GeometryValue(geomBytes));
                insert.PropertyValues.Add(geomVal);
            }
            catch (Exception)
            {
                throw;
            }

        }        
    }
}
