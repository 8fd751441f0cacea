// Stand-in for Autodesk.Windows.RibbonControl: the ribbon with its tabs.
using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    public class RibbonControl
    {
        public Collection<RibbonTab> Tabs { get; } = new Collection<RibbonTab>();
    }
}
