/*
 * Maps IM feature class types to the converters that write geometry into FDO inserts. Point,
 * CURVE_2 and TABLE types always use the point converter with the point mask. Line and polygon
 * types, both single and multi, use shape converters for SHP and spatial data file converters for
 * every other format. Get returns a per-instance default with no converter for a null or unmapped
 * type, so such features get no geometry written.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using BELDERIX.IM.Data.Export.SDF.Converters;
using BELDERIX.IM.Data.Export.SDF.Enums;
using OSGeo.FDO.Commands.Feature;
using OSGeo.FDO.Common;
using OSGeo.FDO.Schema;
using System.Collections.Generic;

namespace BELDERIX.IM.Data.Export.SDF.FDO
{
    public class SchemaGeometryController
    {
        /// <summary>
        /// Filled only by the constructor, with each type added once. A second Add for the same key
        /// would throw.
        /// </summary>
        private Dictionary<FeatureClassType, FeatureClassTypeConverter> converters = new Dictionary<FeatureClassType, FeatureClassTypeConverter>();
        /// <summary>
        /// Each controller creates its own default and does not share
        /// FeatureClassTypeConverter.DefaultInstance.
        /// </summary>
        private FeatureClassTypeConverter defaultFeatureClassTypeConverter = new FeatureClassTypeConverter(FeatureClassType.Unknown, default, (int)(GeometricType.GeometricType_Point | GeometricType.GeometricType_Curve | GeometricType.GeometricType_Surface | GeometricType.GeometricType_Solid));

        public SchemaGeometryController(ExportFormats exportFormats)
        {
            // CURVE_2 and TABLE use the same point converter and point mask as POINT_2.
            this.converters.Add(FeatureClassType.CURVE_2, new FeatureClassTypeConverter(FeatureClassType.CURVE_2, new PointGeomConverter(), (int)GeometricType.GeometricType_Point));
            this.converters.Add(FeatureClassType.POINT_2, new FeatureClassTypeConverter(FeatureClassType.POINT_2, new PointGeomConverter(), (int)GeometricType.GeometricType_Point));
            this.converters.Add(FeatureClassType.TABLE, new FeatureClassTypeConverter(FeatureClassType.TABLE, new PointGeomConverter(), (int)GeometricType.GeometricType_Point));

            // Any format other than SHP, including NotSupported, falls through to the spatial data
            // file converters.
            if (exportFormats == ExportFormats.SHP)
            {
                this.AddShapeConverters();
            }
            else
            {
                this.AddSdfConverters();
            }
        }

        private void AddSdfConverters()
        {
            this.converters.Add(FeatureClassType.LINESTRING_2, new FeatureClassTypeConverter(FeatureClassType.LINESTRING_2, new LineSpatialDataFileGeomConverter(), (int)GeometricType.GeometricType_Curve));
            this.converters.Add(FeatureClassType.MULTILINESTRING_2, new FeatureClassTypeConverter(FeatureClassType.MULTILINESTRING_2, new LineSpatialDataFileGeomConverter(), (int)GeometricType.GeometricType_Curve));
            this.converters.Add(FeatureClassType.POLYGON_2, new FeatureClassTypeConverter(FeatureClassType.POLYGON_2, new AreaSpatialDataFileGeomConverter(), (int)GeometricType.GeometricType_Surface));
            this.converters.Add(FeatureClassType.MULTIPOLYGON_2, new FeatureClassTypeConverter(FeatureClassType.MULTIPOLYGON_2, new AreaSpatialDataFileGeomConverter(), (int)GeometricType.GeometricType_Surface));
        }

        private void AddShapeConverters()
        {
            this.converters.Add(FeatureClassType.LINESTRING_2, new FeatureClassTypeConverter(FeatureClassType.LINESTRING_2, new LineShapeGeomConverter(), (int)GeometricType.GeometricType_Curve));
            this.converters.Add(FeatureClassType.MULTILINESTRING_2, new FeatureClassTypeConverter(FeatureClassType.MULTILINESTRING_2, new LineShapeGeomConverter(), (int)GeometricType.GeometricType_Curve));
            this.converters.Add(FeatureClassType.POLYGON_2, new FeatureClassTypeConverter(FeatureClassType.POLYGON_2, new AreaShapeGeomConverter(), (int)GeometricType.GeometricType_Surface));
            this.converters.Add(FeatureClassType.MULTIPOLYGON_2, new FeatureClassTypeConverter(FeatureClassType.MULTIPOLYGON_2, new AreaShapeGeomConverter(), (int)GeometricType.GeometricType_Surface));
        }

        /// <summary>
        /// Null and unmapped types both return the default. For example, FeatureClassType.Unknown
        /// has no entry, so it returns the default converter.
        /// </summary>
        public FeatureClassTypeConverter Get(FeatureClassType? featureClassType)
        {
            if (featureClassType == null)
            {
                return this.defaultFeatureClassTypeConverter;
            }
            else if (!this.converters.ContainsKey(featureClassType.Value))
            {
                return this.defaultFeatureClassTypeConverter;
            }

            return this.converters[featureClassType.Value];
        }
    }
}
