// Stand-in for MapGuide's OSGeo.MapGuide.MgLayerGroupCollection: the ordered layer groups of a map.
using System.Collections.ObjectModel;
using System.Linq;

namespace OSGeo.MapGuide
{
    public class MgLayerGroupCollection : Collection<MgLayerGroup>
    {
        /// <summary>Whether a group has that name.</summary>
        public bool Contains(string name) => this.Any(group => group.Name == name);
    }
}
