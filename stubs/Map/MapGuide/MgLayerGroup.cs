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

        /// <summary>The group's caption in the map's legend.</summary>
        public string LegendLabel { get; set; }

        /// <summary>The group this group is nested in (null at the top).</summary>
        public MgLayerGroup Group { get; set; }
    }
}
