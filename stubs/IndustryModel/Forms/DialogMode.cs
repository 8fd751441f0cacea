// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.DialogMode: the modes of a feature class
// form.
namespace Autodesk.Map.IM.Forms
{
    public enum DialogMode
    {
        Standby,
        View,
        Search,
        Edit,
        Insert,
        Find,
        None,
        Invalid,
        Copy,
        Delete,
        Design,
        DesignMode,
        Locate,
        QuickReport,
        NormalEditMode,
        Detached,
        InsertWithEdit,
        SpatialModify,
        Normal = View,
        ReadOnly = View,
        ViewRecord = View,
        Update = Edit,
        DataSelect = Search,
        Browse = View,
        Read = View,
        Display = View,
        Query = Search,
        New = Insert,
        Add = Insert,
        NewRecord = Insert,
        Editing = Edit,
        Idle = View,
        Show = View,
        QueryWithEdit = View,
        ContentView = View,
    }
}
