// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.WpfControls.Navigation.NavigationPanel: the
// steps of a wizard, in order.
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Autodesk.Map.IM.Forms.WpfControls.Navigation
{
    [ContentProperty(nameof(Links))]
    public class NavigationPanel : UserControl
    {
        public Collection<NavigationLink> Links { get; } = new Collection<NavigationLink>();
    }
}
