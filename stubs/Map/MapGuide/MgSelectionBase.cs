// Stand-in for MapGuide's OSGeo.MapGuide.MgSelectionBase: selected features of map layers.
using System.Collections.Generic;
using System.Linq;

namespace OSGeo.MapGuide
{
    public class MgSelectionBase
    {
        private readonly List<(MgLayerBase Layer, int Feature)> selected;

        internal MgSelectionBase(IEnumerable<(MgLayerBase Layer, int Feature)> features)
        {
            selected = features.Distinct().ToList();
        }

        /// <summary>The layers of the selected features, in the order they were first selected.</summary>
        public MgLayerCollection GetLayers()
        {
            var layers = new MgLayerCollection();
            foreach (var layer in selected.Select(f => f.Layer).Distinct())
            {
                layers.Add(layer);
            }
            return layers;
        }

        /// <summary>A reader over the selected features of the layer that belong to the class, in the layer's order.</summary>
        public MgFeatureReader GetSelectedFeatures(MgLayerBase layer, string className, bool mappedOnly)
        {
            var features = layer.FeatureClassName == className
                ? selected.Where(f => f.Layer == layer).Select(f => f.Feature).OrderBy(i => i).Select(i => layer.Features[i]).ToList()
                : new List<byte[]>();
            var values = layer.FeatureClassName == className
                ? selected.Where(f => f.Layer == layer).Select(f => f.Feature).OrderBy(i => i).Select(layer.Values).ToList()
                : new List<IReadOnlyDictionary<string, object>>();
            return new MgFeatureReader(layer.ClassDefinition, features, values);
        }
    }
}
