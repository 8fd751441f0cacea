// Stand-in for the Industry Model's Autodesk.Map.IM.Display.DisplayModelManagement.DefaultDisplayModelCreator:
// makes the feature source of a document and the default layer definition of a feature class: its
// GEOM column drawn with one black symbol (a grid's colour is its symbol's COLOR parameter value).
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Display.DisplayModelManagement.Schema;
using Autodesk.Map.IM.Display.Settings;

namespace Autodesk.Map.IM.Display.DisplayModelManagement
{
    public static class DefaultDisplayModelCreator
    {
        /// <summary>The feature source reading the document through the stand-in's SQLite provider.</summary>
        public static FeatureSourceType CreateFeatureSource(TBConnection connection)
        {
            var parameters = new System.Collections.Generic.List<NameValuePairType>();
            foreach (var parameter in connection.FdoConnectionParameters)
            {
                parameters.Add(new NameValuePairType { Name = parameter.Key, Value = parameter.Value });
            }
            return new FeatureSourceType { Provider = "Autodesk.Topobase.SQLite.FeatureProvider", Parameter = parameters.ToArray() };
        }

        /// <summary>The layer showing the feature class; the template layer's scale ranges when one is given.</summary>
        public static LayerDefinition CreateDefaultLayerDefinition(ISettings settings, FeatureClass featureClass, IDisplayModelMapLayer template = null)
        {
            const string black = "FF000000";
            var symbol = featureClass.Type == FeatureClassType.grid
                ? new SymbolInstance { Symbol = new SymbolType { Item = new ParameterDefinition { Parameter = new[] { new Parameter { ParameterValueDictionary = new[] { new Override { ParameterIdentifier = "COLOR", ParameterValue = black } } } } } } }
                : new SymbolInstance { Item = new SimpleSymbolDefinition(), ParameterOverrides = new ParameterOverrides { Override = new[] { new Override { ParameterIdentifier = "COLOR", ParameterValue = black } } } };
            var ranges = template?.VectorLayerDefinition?.VectorScaleRange ?? new[]
            {
                new VectorScaleRangeType
                {
                    Items = new object[] { new CompositeTypeStyle { CompositeRule = new[] { new CompositeRule { CompositeSymbolization = new CompositeSymbolization { SymbolInstance = new[] { symbol } } } } } },
                },
            };
            return new LayerDefinition { Item = new VectorLayerDefinitionType { FeatureName = featureClass.Name, Geometry = "GEOM", VectorScaleRange = ranges } };
        }
    }
}
