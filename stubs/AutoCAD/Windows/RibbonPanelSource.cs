// Stand-in for Autodesk.Windows.RibbonPanelSource: what a ribbon panel holds.
namespace Autodesk.Windows
{
    public class RibbonPanelSource
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Title { get; set; }

        public System.Collections.ObjectModel.Collection<RibbonItem> Items { get; } = new System.Collections.ObjectModel.Collection<RibbonItem>();
    }
}
