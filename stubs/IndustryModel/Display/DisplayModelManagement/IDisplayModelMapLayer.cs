// Stand-in for the Industry Model's Autodesk.Map.IM.Display.DisplayModelManagement.IDisplayModelMapLayer:
// a layer of a display model map: the map layer it styles and its vector layer definition.
namespace Autodesk.Map.IM.Display.DisplayModelManagement
{
    public interface IDisplayModelMapLayer
    {
        Schema.DisplayModelMapLayerType DisplayModelMapLayerType { get; }

        Schema.VectorLayerDefinitionType VectorLayerDefinition { get; }
    }
}
