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
        Normal = View,
        ReadOnly = View,
        NewEntry,
        QueryOnly,
        StatusBar,
        AddSearch,
        Delete,
        Copy,
        Show = View,
    }
}
