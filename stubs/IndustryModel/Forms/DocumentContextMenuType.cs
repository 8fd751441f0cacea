// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.DocumentContextMenuType: the context
// menus of a document. BELDERIX_EXPORT_MAPINFO_OBJECTS (027's export menu of the map's objects) is the
// map content manager's menu.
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
        JobMngrAllJobsPanel,
        TOCContext,
        AttachmentsListContextMenu,
        JobOverviewTask_1000,
        ProjectMapTabMap,
        Grid,
        Tools,
        ViewMiniMap,
        Navigation,
        DataManagement,
        DocumentCMLayerContextMenu = FeatureClassNodeMenu,
        DocumentCMTopicContextMenu = TopicNodeMenu,
        Default = DocumentContextMenu,
        DefaultContextMenu = DocumentContextMenu,
        BELDERIX_EXPORT_MAPINFO_OBJECTS = MapContentManager,
        Menu = DocumentContextMenu,
        Document = 1000,
    }
}
