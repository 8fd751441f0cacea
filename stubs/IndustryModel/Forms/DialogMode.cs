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
        Normal = View,
        ReadOnly = View,
        ViewRecord = View,
        Update = Edit,
        DataSelect = Search,
        Browse = View,
        Read = View,
        Display = View,
        Query = Search,
        NewEntry = 100,
        QueryOnly,
        StatusBar,
        AddSearch,
        Delete,
        Copy,
        Show = View,
    }
}
