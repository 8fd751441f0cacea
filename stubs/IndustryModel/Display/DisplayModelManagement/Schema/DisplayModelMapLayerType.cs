// Stand-in for the Industry Model's Autodesk.Map.IM.Display.DisplayModelManagement.Schema.DisplayModelMapLayerType:
// what a display model layer says about its map layer.
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class DisplayModelMapLayerType
    {
        /// <summary>The map layer.</summary>
        [XmlElement("MapLayer", typeof(MapLayerCommonType))]
        public MapLayerCommonType MapLayer { get; set; }
    }
}
