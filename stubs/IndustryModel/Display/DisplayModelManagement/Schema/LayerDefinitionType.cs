// Stand-in for the layer definition schema's LayerDefinitionType: a layer (Item, a vector layer).
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class LayerDefinitionType
    {
        [XmlElement("VectorLayerDefinition", typeof(VectorLayerDefinitionType))]
        public LayerDefinitionBaseType Item { get; set; }
    }
}
