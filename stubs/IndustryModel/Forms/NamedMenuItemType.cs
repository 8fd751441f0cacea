// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.NamedMenuItemType: the host's own named
// items (slots) of a menu.
namespace Autodesk.Map.IM.Forms
{
    public enum NamedMenuItemType
    {
        ItemCustom1,
        Export,
        Import,
        Default,
        DATAEXPORT,
        DATAIMPORT,
        UtilitiesMenu,
        GISModelLayersNewFeatureClassMenu,
        ImportMenu,
        EXPORT_TO_FILE,
        Tools,
        Redo,
        MdManagement,
    }
}
