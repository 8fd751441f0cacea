// Stand-in for Autodesk.Windows.RibbonButton: a ribbon button.
namespace Autodesk.Windows
{
    public class RibbonButton : RibbonCommandItem
    {
    }
}
