// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.DocumentContextMenuType: the context
// menus of a document.
namespace Autodesk.Map.IM.Forms
{
    public enum DocumentContextMenuType
    {
        MapContentManager,
        DocumentContextMenu,
        DocumentContextMenuSystemDomainAdministration,
        Feature,
        DocumentExplorerObjects,
        DatabaseManager,
        ContextMenuDocumentTreeRoot,
        DocumentMenu,
        GISModelLayers,
        FeatureClassNodeMenu,
        TopicNodeMenu,
        SelectionTool,
        Toolbox,
        DocumentRootMenuType,
        DbObjectMenuType,
        Action,
        AdminActions,
        Admin,
        DocumentLayers,
        Map,
        TOCContext,
        DocumentCMLayerContextMenu = FeatureClassNodeMenu,
        DocumentCMTopicContextMenu = TopicNodeMenu,
        Default = DocumentContextMenu,
        Menu = DocumentContextMenu,
    }
}
