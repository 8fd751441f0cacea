// Stand-in for the layer definition schema's LayerDefinition: the document element of a layer
// definition resource.
using System.Xml.Serialization;

namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    [XmlRoot("LayerDefinition")]
    public class LayerDefinition : LayerDefinitionType
    {
    }
}
