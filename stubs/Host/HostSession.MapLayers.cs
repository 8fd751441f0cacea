// The host's map layers: connecting feature data to the map, as Map 3D's data connect does. Each
// feature class gets one layer (geometry property "Geometry") and each added feature is drawn.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OSGeo.MapGuide;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>The map layers by feature class name.</summary>
        public Dictionary<string, MgLayerBase> MapLayers { get; } = new Dictionary<string, MgLayerBase>();

        /// <summary>
        /// MAPFEATURE CLASS "geometry text" [NAME=value ...] ...: adds features to the class's layer
        /// (which joins the current map) and draws them; the NAME=value words after a geometry are
        /// the feature's data (whole numbers, numbers or text).
        /// </summary>
        [HostAction("MAPFEATURE")]
        public void AddMapFeatures(IList<string> words)
        {
            if (!MapLayers.TryGetValue(words[0], out var layer))
            {
                layer = MapLayers[words[0]] = new MgLayerBase(words[0], "Geometry");
                Autodesk.Gis.Map.Platform.AcMapMap.GetCurrentMap().GetLayers().Add(layer);
            }
            var features = words.Skip(1).Aggregate(new List<(string Text, Dictionary<string, object> Values)>(), (list, word) =>
            {
                if (word.Contains('=') && list.Count > 0)
                {
                    var pair = word.Split(new[] { '=' }, 2);
                    list[list.Count - 1].Values[pair[0]] = long.TryParse(pair[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out var whole) ? whole
                        : double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var number) ? number : (object)pair[1];
                }
                else
                {
                    list.Add((word, new Dictionary<string, object>()));
                }
                return list;
            });
            foreach (var (text, values) in features)
            {
                var ids = values.Count > 0 ? layer.AddFeature(text, values) : layer.AddFeature(text);
                output.WriteLine($"Added a {words[0]} feature, drawn as {ids.Length} entities {string.Join(" ", ids)}");
            }
        }
    }
}
