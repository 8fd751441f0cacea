// Stand-in for Autodesk.Windows.RibbonPanel: a panel of a tab, showing its source.
namespace Autodesk.Windows
{
    public class RibbonPanel
    {
        public RibbonPanelSource Source { get; set; }

        public bool IsAnonymous { get; set; }
    }
}
