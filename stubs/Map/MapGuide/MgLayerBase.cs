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
            Name = featureClassName;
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

        /// <summary>The layer's name in the map; the feature class name unless it is given another.</summary>
        public string Name { get; set; }

        public bool Visible { get; set; } = true;

        public bool GetVisible() => Visible;

        public bool IsVisible() => Visible;

        public void SetVisible(bool visible)
        {
            refreshNeeded |= Visible != visible;
            Visible = visible;
        }

        public bool Selectable
        {
            get => selectable;
            set
            {
                refreshNeeded |= selectable != value;
                selectable = value;
            }
        }

        private bool selectable = true;

        private bool refreshNeeded;

        public bool GetSelectable() => Selectable;

        public void SetSelectable(bool selectable) => Selectable = selectable;

        public string GetName() => Name;

        /// <summary>The layer group the layer belongs to; null when it stands at the top of the map.</summary>
        public MgLayerGroup Group { get; set; }

        /// <summary>Whether a change of the layer is not shown yet.</summary>
        public bool NeedsRefresh() => refreshNeeded;

        /// <summary>Shows the layer's changes (the stand-in host has no screen to draw again).</summary>
        public void ForceRefresh() => refreshNeeded = false;

        public string GetFeatureClassName() => FeatureClassName;

        public MgClassDefinition GetClassDefinition() => ClassDefinition;

        /// <summary>
        /// A reader over the features the options' filter is true for, in the layer's order. The
        /// filter is an FDO expression ("NAME" = 'x' AND NUMBER &gt; 3, IN, LIKE, NULL) over the data
        /// properties; MgException when it cannot be read.
        /// </summary>
        public MgFeatureReader SelectFeatures(MgFeatureQueryOptions options)
        {
            var selected = new List<int>();
            if (string.IsNullOrWhiteSpace(options.Filter))
            {
                selected.AddRange(System.Linq.Enumerable.Range(0, features.Count));
            }
            else
            {
                var table = new System.Data.DataTable();
                foreach (var property in ClassDefinition.GetProperties())
                {
                    if (property is MgDataPropertyDefinition data)
                    {
                        table.Columns.Add(property.Name, ClrType(data.DataType));
                    }
                }
                for (var i = 0; i < features.Count; i++)
                {
                    var row = table.NewRow();
                    foreach (var value in Values(i))
                    {
                        if (table.Columns.Contains(value.Key))
                        {
                            row[value.Key] = value.Value ?? DBNull.Value;
                        }
                    }
                    table.Rows.Add(row);
                }
                try
                {
                    // FDO quotes identifiers with double quotes, the data table with brackets.
                    var filter = System.Text.RegularExpressions.Regex.Replace(options.Filter, "\"([^\"]*)\"", "[$1]");
                    foreach (var row in table.Select(filter))
                    {
                        selected.Add(table.Rows.IndexOf(row));
                    }
                }
                catch (Exception e) when (e is System.Data.EvaluateException || e is System.Data.SyntaxErrorException)
                {
                    throw new MgException($"The filter \"{options.Filter}\" cannot be read: {e.Message}");
                }
            }
            selected.Sort();
            return new MgFeatureReader(ClassDefinition, selected.ConvertAll(i => features[i]), selected.ConvertAll(Values));
        }

        private static Type ClrType(int propertyType)
        {
            switch (propertyType)
            {
                case MgPropertyType.Boolean: return typeof(bool);
                case MgPropertyType.Byte: return typeof(byte);
                case MgPropertyType.DateTime: return typeof(DateTime);
                case MgPropertyType.Single: return typeof(float);
                case MgPropertyType.Double: return typeof(double);
                case MgPropertyType.Int16: return typeof(short);
                case MgPropertyType.Int32: return typeof(int);
                case MgPropertyType.Int64: return typeof(long);
                default: return typeof(string);
            }
        }

        /// <summary>Adds a feature with the geometry that the text describes and draws it in the active drawing: the entities drawn.</summary>
        public ObjectId[] AddFeature(string geometryText)
        {
            var geometry = MgAgfReaderWriter.Parse(geometryText);
            features.Add(Encoding.UTF8.GetBytes(geometryText));
            return AcMapFeatureEntityService.Draw(this, features.Count - 1, geometry);
        }
    }
}
