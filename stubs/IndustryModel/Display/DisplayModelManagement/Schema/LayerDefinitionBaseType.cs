// Stand-in for the layer definition schema's LayerDefinitionBaseType: a layer's data, the feature
// source it reads from.
namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class LayerDefinitionBaseType
    {
        public string ResourceId { get; set; }
    }
}
