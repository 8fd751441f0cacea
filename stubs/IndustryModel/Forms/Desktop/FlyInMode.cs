// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Desktop.FlyInMode: how a fly-in shows
// beside the map.
namespace Autodesk.Map.IM.Forms.Desktop
{
    public enum FlyInMode
    {
        Docked,
        Pinned,
        Hidden,
        Visible,
        FlyIn,
        FlyOut,
        Shown,
        Closed,
    }
}
