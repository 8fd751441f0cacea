// Stand-in for Autodesk.Windows.RibbonTab: a ribbon tab with its panels.
using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    public class RibbonTab
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Title { get; set; }

        public bool IsVisible { get; set; }

        public bool IsAnonymous { get; set; }

        public Collection<RibbonPanel> Panels { get; } = new Collection<RibbonPanel>();
    }
}
