// Stand-in for Autodesk.Windows.RibbonRowPanel: a ribbon item that lays out its items in rows.
using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    public class RibbonRowPanel : RibbonItem
    {
        public Collection<RibbonItem> Items { get; } = new Collection<RibbonItem>();
    }
}
