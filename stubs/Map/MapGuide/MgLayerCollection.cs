// Stand-in for MapGuide's OSGeo.MapGuide.MgLayerCollection: an ordered list of map layers.
using System.Collections.ObjectModel;

namespace OSGeo.MapGuide
{
    public class MgLayerCollection : Collection<MgLayerBase>
    {
    }
}
