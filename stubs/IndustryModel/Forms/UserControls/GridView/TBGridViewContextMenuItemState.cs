// Stand-in for the Industry Model's TBGridViewContextMenuItemState: a menu item for one selected row or several.
namespace Autodesk.Map.IM.Forms.UserControls.GridView
{
    public enum TBGridViewContextMenuItemState
    {
        Singlevalue,
        Multivalue,
    }
}
