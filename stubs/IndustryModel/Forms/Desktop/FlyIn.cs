// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Desktop.FlyIn: a panel of the host beside the
// map, shown, docked or hidden (DesktopFlyIn is the one of a document fly-in).
namespace Autodesk.Map.IM.Forms.Desktop
{
    public abstract class FlyIn
    {
        public abstract FlyInMode FlyInMode { get; set; }
    }
}
