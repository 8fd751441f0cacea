// Stand-in for Autodesk.Windows.RibbonRowBreak: starts a new row in a row panel.
namespace Autodesk.Windows
{
    public class RibbonRowBreak : RibbonItem
    {
    }
}
