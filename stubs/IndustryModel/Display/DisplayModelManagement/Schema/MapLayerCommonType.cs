// Stand-in for the Industry Model's Autodesk.Map.IM.Display.DisplayModelManagement.Schema.MapLayerCommonType:
// a map layer, known by its name.
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class MapLayerCommonType
    {
        [XmlAttribute]
        public string Name { get; set; }
    }
}
