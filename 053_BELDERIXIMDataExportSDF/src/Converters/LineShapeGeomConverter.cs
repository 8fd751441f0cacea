/*
 * Converts an Autodesk line string to two-dimensional FDO geometry and adds its FGF bytes to an
 * insert command under the geometric property's name. A null argument, or a line the converter
 * rejects, returns without adding a value.
 */
using System;
using Autodesk.Map.IM.GeometryConverter.API;
using Autodesk.Map.IM.GeometryConverter.Fdo;
using Autodesk.Map.IM.Graphic;
using OSGeo.FDO.Commands;
using OSGeo.FDO.Commands.Feature;
using OSGeo.FDO.Expression;
using OSGeo.FDO.Geometry;
using OSGeo.FDO.Schema;

namespace BELDERIX.IM.Data.Export.SDF.Converters
{
    public class LineShapeGeomConverter : IGeometryConverter
    {
        public void InsertGeometry(IInsert insert, GeometricPropertyDefinition propertyDefinition, Geometry geom)
        {
            if (insert == null || propertyDefinition == null || geom == null)
            {
                return;
            }

            Converter geomConverter = new Converter();
            // Only LineString input is expected; any other geometry throws on this cast before the
            // try block.
            LineString sdfGeom = (LineString)geom;

            if (!geomConverter.CanConvertTo(sdfGeom))
            {
                return;
            }

            try
            {
                // Arcs are linearized first, so the converted line holds only straight segments.
                if(sdfGeom.HasArcs)
                {
                    sdfGeom.LinearizeArcs2D(0.1);
                }

                geomConverter.ConvertTo(sdfGeom);
                // XY dimensionality drops any Z values.
                IGeometry sdfLine = geomConverter.ConvertTo(sdfGeom, typeof(IGeometry), Dimensionality.XY) as IGeometry;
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
