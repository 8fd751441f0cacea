/*
 * Code-behind of the export wizard's navigation panel; it only loads the content defined in XAML.
 */
using Autodesk.Map.IM.Forms.WpfControls.Navigation;

using System.Windows;

namespace BELDERIX.IM.Metadata.DocumentPlugIns.Configuration
{
    public partial class NavigationPanelExport : NavigationPanel
    {
        public NavigationPanelExport()
        {
            InitializeComponent();
        }
    }
}
