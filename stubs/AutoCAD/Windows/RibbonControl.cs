// Stand-in for Autodesk.Windows.RibbonControl: the ribbon with its tabs.
using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    public class RibbonControl
    {
        public Collection<RibbonTab> Tabs { get; } = new Collection<RibbonTab>();

        /// <summary>The tab shown; the stand-in host shows none until one is chosen.</summary>
        public RibbonTab ActiveTab { get; set; }
    }
}
