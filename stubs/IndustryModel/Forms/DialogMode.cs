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
        ViewRecord = View,
        Update = Edit,
        DataSelect = Search,
        New = 100,
        Delete,
        Detached,
        Insert = New,
        Add = New,
        NewRecord = New,
        Editing = Edit,
        Idle = View,
        Show = View,
    }
}
