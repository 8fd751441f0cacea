// Stand-in for AutoCAD's Autodesk.AutoCAD.Ribbon.RibbonServices: the palette set that shows the ribbon.
namespace Autodesk.AutoCAD.Ribbon
{
    public static class RibbonServices
    {
        public static RibbonPaletteSet RibbonPaletteSet { get; } = new RibbonPaletteSet();
    }
}
