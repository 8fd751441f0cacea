// The stand-in's display model map layer (see IDisplayModelMapLayer).
namespace Autodesk.Map.IM.Display.DisplayModelManagement
{
    public class DisplayModelMapLayer : IDisplayModelMapLayer
    {
        public Schema.DisplayModelMapLayerType DisplayModelMapLayerType { get; set; }

        public Schema.VectorLayerDefinitionType VectorLayerDefinition { get; set; }
    }
}
