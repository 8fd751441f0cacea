/*
 * A NavigationPanel subclass that adds no logic of its own; the matching XAML markup defines its
 * content.
 */
using Autodesk.Map.IM.Forms.Wpf;
using Autodesk.Map.IM.Forms.WpfControls.Navigation;

namespace BELDERIX.IM.CH.InterlisImport.Data.Wizard
{
    /// <summary>
    /// Interaction logic for ITF2IntermediateNavigationPanel.xaml
    /// </summary>
    public partial class ITF2IntermediateNavigationPanel : NavigationPanel
    {
        public ITF2IntermediateNavigationPanel()
        {
            // Builds the markup's element tree, which the panel needs in order to show anything.
            InitializeComponent();
        }
    }

}
