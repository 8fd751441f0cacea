// Stand-in for MapGuide's OSGeo.MapGuide.MgLayerBase: a map layer showing the features of one
// feature class, kept in memory (each feature is its geometry, stored as MgAgfReaderWriter reads
// it). AddFeature is the stand-in's own entry for the host: it plays connecting a data source and
// drawing its features.
using System;
using System.Collections.Generic;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Gis.Map.Platform.Interop;

namespace OSGeo.MapGuide
{
    public class MgLayerBase
    {
        private readonly List<byte[]> features = new List<byte[]>();

        public MgLayerBase(string featureClassName, string featureGeometryName)
        {
            FeatureClassName = featureClassName;
            ClassDefinition = new MgClassDefinition(featureClassName, featureGeometryName);
        }

        public string FeatureClassName { get; }

        internal MgClassDefinition ClassDefinition { get; }

        internal IReadOnlyList<byte[]> Features => features;

        private readonly Dictionary<int, IReadOnlyDictionary<string, object>> featureValues = new Dictionary<int, IReadOnlyDictionary<string, object>>();

        /// <summary>The data property values of a feature (none when it was added without).</summary>
        internal IReadOnlyDictionary<string, object> Values(int feature) =>
            featureValues.TryGetValue(feature, out var values) ? values : new Dictionary<string, object>();

        /// <summary>
        /// Adds a feature with its geometry and the values of its data properties, as AddFeature(text).
        /// A property joins the class with the type of the first value given for it (bool, byte,
        /// DateTime, float, double, short, int, long or string); a null value is kept as null.
        /// </summary>
        public ObjectId[] AddFeature(string geometryText, IDictionary<string, object> values)
        {
            var ids = AddFeature(geometryText);
            featureValues[features.Count - 1] = new Dictionary<string, object>(values);
            var properties = ClassDefinition.GetProperties();
            foreach (var value in values)
            {
                if (value.Value != null && properties.IndexOf(value.Key) < 0)
                {
                    properties.Add(new MgDataPropertyDefinition(value.Key, FeatureClassName, PropertyType(value.Value)));
                }
            }
            return ids;
        }

        private static int PropertyType(object value)
        {
            switch (value)
            {
                case bool _: return MgPropertyType.Boolean;
                case byte _: return MgPropertyType.Byte;
                case DateTime _: return MgPropertyType.DateTime;
                case float _: return MgPropertyType.Single;
                case double _: return MgPropertyType.Double;
                case short _: return MgPropertyType.Int16;
                case int _: return MgPropertyType.Int32;
                case long _: return MgPropertyType.Int64;
                case string _: return MgPropertyType.String;
                default: throw new ArgumentException($"No property type for a {value.GetType().Name}.");
            }
        }

        public string GetFeatureGeometryName() => ClassDefinition.GetDefaultGeometryPropertyName();

        /// <summary>Adds a feature with the geometry that the text describes and draws it in the active drawing: the entities drawn.</summary>
        public ObjectId[] AddFeature(string geometryText)
        {
            var geometry = MgAgfReaderWriter.Parse(geometryText);
            features.Add(Encoding.UTF8.GetBytes(geometryText));
            return AcMapFeatureEntityService.Draw(this, features.Count - 1, geometry);
        }
    }
}
