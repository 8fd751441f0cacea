// Stand-in for Autodesk.Windows.RibbonCommandItem: a ribbon item that runs a command; on a click
// the ribbon calls CommandHandler.Execute with the item.
using System.Windows.Input;

namespace Autodesk.Windows
{
    public class RibbonCommandItem : RibbonItem
    {
        public object CommandParameter { get; set; }

        public ICommand CommandHandler { get; set; }
    }
}
