// The host's map layers: connecting feature data to the map, as Map 3D's data connect does. Each
// feature class gets one layer (geometry property "Geometry") and each added feature is drawn.
using System.Collections.Generic;
using System.Linq;
using OSGeo.MapGuide;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>The map layers by feature class name.</summary>
        public Dictionary<string, MgLayerBase> MapLayers { get; } = new Dictionary<string, MgLayerBase>();

        /// <summary>MAPFEATURE CLASS "geometry text" ...: adds features to the class's layer and draws them.</summary>
        [HostAction("MAPFEATURE")]
        public void AddMapFeatures(IList<string> words)
        {
            if (!MapLayers.TryGetValue(words[0], out var layer))
            {
                layer = MapLayers[words[0]] = new MgLayerBase(words[0], "Geometry");
            }
            foreach (var text in words.Skip(1))
            {
                var ids = layer.AddFeature(text);
                output.WriteLine($"Added a {words[0]} feature, drawn as {ids.Length} entities {string.Join(" ", ids)}");
            }
        }
    }
}
