// Stand-in for Autodesk.Windows.RibbonButton: a ribbon button. Its orientation (a WPF
// System.Windows.Controls.Orientation) is typed object here: the WPF types do not load where the
// stand-in runs.
namespace Autodesk.Windows
{
    public class RibbonButton : RibbonCommandItem
    {
        public object Orientation { get; set; }

        public bool IsChecked { get; set; }
    }
}
