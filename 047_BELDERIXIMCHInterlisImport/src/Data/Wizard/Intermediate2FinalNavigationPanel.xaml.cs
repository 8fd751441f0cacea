/*
 * A NavigationPanel with only a constructor; all of its layout comes from its XAML.
 */
using Autodesk.Map.IM.Forms.Wpf;
using Autodesk.Map.IM.Forms.WpfControls.Navigation;

namespace BELDERIX.IM.CH.InterlisImport.Data.Wizard
{
    /// <summary>
    /// Interaction logic for Intermediate2FinalNavigationPanel.xaml
    /// </summary>
    public partial class Intermediate2FinalNavigationPanel : NavigationPanel
    {
        public Intermediate2FinalNavigationPanel()
        {
            // Loads the XAML-declared elements; without this call the panel would display nothing.
            InitializeComponent();
        }
    }

}
