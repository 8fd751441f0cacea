using Autodesk.Map.IM.Forms.WpfControls.Navigation;

namespace BELDERIX.IM.CH.InterlisImport.Structure.Wizard
{
    /// <summary>
    /// Interaction logic for InterlisStructureNavigationPanel.xaml
    /// </summary>
    public partial class InterlisStructureNavigationPanel : NavigationPanel
    {
        public InterlisStructureNavigationPanel()
        {
            // The eight steps in XAML order: model, mapping, its three reviews, label attributes,
            // saving the mapping and the import.
            InitializeComponent();
        }
    }
}
