// Stand-in for Autodesk.Windows.RibbonSeparator: a separator between ribbon items.
namespace Autodesk.Windows
{
    public class RibbonSeparator : RibbonItem
    {
    }
}
