// Stand-in for MapGuide's OSGeo.MapGuide.MgLayerGroup: a named group of map layers.
namespace OSGeo.MapGuide
{
    public class MgLayerGroup
    {
        public MgLayerGroup(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }
}
