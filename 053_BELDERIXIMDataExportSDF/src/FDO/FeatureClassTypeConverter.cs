/*
 * Pairs a feature class type with a geometry converter and an FDO geometric type mask, and passes
 * geometry insertion on to that converter. The lazily built default instance has no converter and
 * a mask that combines point, curve, surface and solid, so inserting through it writes no
 * geometry.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using OSGeo.FDO.Schema;
using OSGeo.FDO.Commands.Feature;
using OSGeo.FDO.Common;
using BELDERIX.IM.Data.Export.SDF.Converters;

namespace BELDERIX.IM.Data.Export.SDF.FDO
{
    public sealed class FeatureClassTypeConverter
    {
        /// <summary>
        /// Built on the first read of DefaultInstance and reused after that.
        /// </summary>
        private static Lazy<FeatureClassTypeConverter> defaultInstance;

        public FeatureClassType FeatureClassType { get; }
        public IGeometryConverter ShapeGeomConverter { get; }
        /// <summary>
        /// Holds GeometricType flags cast to int, either a single type or several combined.
        /// </summary>
        public int SchemaGeomType { get; }

        public FeatureClassTypeConverter(FeatureClassType featureClassType, IGeometryConverter shapeGeomConverter, int schemaGeomType)
        {
            this.FeatureClassType = featureClassType;
            this.ShapeGeomConverter = shapeGeomConverter;
            this.SchemaGeomType = schemaGeomType;
        }

        public static FeatureClassTypeConverter DefaultInstance => (defaultInstance ?? (defaultInstance = CreateFeatureClassTypeConverter())).Value;

        private static Lazy<FeatureClassTypeConverter> CreateFeatureClassTypeConverter()
        {
            return new Lazy<FeatureClassTypeConverter>(() =>
            {
                return new FeatureClassTypeConverter(FeatureClassType.Unknown, null, (int)(GeometricType.GeometricType_Point | GeometricType.GeometricType_Curve | GeometricType.GeometricType_Surface | GeometricType.GeometricType_Solid));
            });
        }


        /// <summary>
        /// When ShapeGeomConverter is null, this call adds no geometry value to the insert.
        /// </summary>
        public void InsertGeometry(IInsert targetInsert, GeometricPropertyDefinition propertyDefinition, FeatureClassType sourceType, Geometry toConvertFeatureGeometry)
        {
            ShapeGeomConverter?.InsertGeometry(targetInsert, propertyDefinition, toConvertFeatureGeometry);
        }
    }
}
