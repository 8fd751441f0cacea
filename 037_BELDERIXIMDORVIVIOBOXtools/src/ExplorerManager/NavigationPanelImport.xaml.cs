/*
 * Code-behind for the navigation panel that ExplorerManager passes to the import wizard window; it
 * only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

using Autodesk.Map.IM.Forms.WpfControls.Navigation;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ExplorerManager
{
    /// <summary>
    /// Interaction logic for NavigationPanelImport.xaml
    /// </summary>
    public partial class NavigationPanelImport : NavigationPanel
    {
        public NavigationPanelImport()
        {
            InitializeComponent();
        }

    }
}
