/*
 * A NavigationPanel whose look and controls are all declared in its paired XAML markup, with no
 * behavior added in code.
 */
using Autodesk.Map.IM.Forms.Wpf;
using Autodesk.Map.IM.Forms.WpfControls.Navigation;

namespace BELDERIX.IM.CH.InterlisImport.Data.Wizard
{
    /// <summary>
    /// Interaction logic for ITF2FinalNavigationPanel.xaml
    /// </summary>
    public partial class ITF2FinalNavigationPanel : NavigationPanel
    {
        public ITF2FinalNavigationPanel()
        {
            InitializeComponent();
        }
    }

}
