// Stand-in for Autodesk.Windows.RibbonSplitButton: a ribbon button with a drop-down list.
namespace Autodesk.Windows
{
    public class RibbonSplitButton : RibbonButton
    {
    }
}
