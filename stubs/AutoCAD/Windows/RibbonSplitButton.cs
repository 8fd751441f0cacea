// Stand-in for Autodesk.Windows.RibbonSplitButton: a ribbon button with a drop-down list.
namespace Autodesk.Windows
{
    public class RibbonSplitButton : RibbonButton
    {
        public System.Collections.ObjectModel.Collection<RibbonItem> Items { get; } = new System.Collections.ObjectModel.Collection<RibbonItem>();

        public RibbonImageSize ListImageSize { get; set; }
    }
}
