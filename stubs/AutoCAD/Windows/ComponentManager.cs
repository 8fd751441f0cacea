// Stand-in for Autodesk.Windows.ComponentManager (the host's ribbon library): gives the host's
// ribbon, which is null while the host has none.
namespace Autodesk.Windows
{
    public static class ComponentManager
    {
        public static RibbonControl Ribbon { get; set; } = new RibbonControl();
    }
}
