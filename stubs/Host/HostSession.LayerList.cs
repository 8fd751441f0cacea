// The current map's layers as Map 3D's display manager lists them: name, group, feature class and
// filter (what a plug-in's "Default Stylization" or temporary layer has drawn).
using System.Collections.Generic;
using Autodesk.Gis.Map.Platform;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>LAYERS: prints each layer of the current map with its group, feature class and filter.</summary>
        [HostAction("LAYERS")]
        public void ListMapLayers(IList<string> words)
        {
            foreach (var layer in AcMapMap.GetCurrentMap().GetLayers())
            {
                var filter = (layer as AcMapLayer)?.GetFilter();
                output.WriteLine($"Layer {layer.Name}{(layer.Group == null ? "" : " in " + layer.Group.Name)}: {layer.GetFeatureClassName()}"
                    + (string.IsNullOrEmpty(filter) ? "" : " where " + filter));
            }
        }
    }
}
