// Stand-in for MapGuide's OSGeo.MapGuide.MgLayerCollection: an ordered list of map layers.
using System.Collections.ObjectModel;
using System.Linq;

namespace OSGeo.MapGuide
{
    public class MgLayerCollection : Collection<MgLayerBase>
    {
        /// <summary>Whether a layer has that name.</summary>
        public bool Contains(string name) => this.Any(layer => layer.Name == name);
    }
}
