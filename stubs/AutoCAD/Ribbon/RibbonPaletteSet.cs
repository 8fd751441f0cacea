// Stand-in for AutoCAD's Autodesk.AutoCAD.Ribbon.RibbonPaletteSet: the palette set holding the host's
// ribbon (the one Autodesk.Windows.ComponentManager gives).
namespace Autodesk.AutoCAD.Ribbon
{
    public class RibbonPaletteSet
    {
        public Autodesk.Windows.RibbonControl RibbonControl => Autodesk.Windows.ComponentManager.Ribbon;
    }
}
