using Autodesk.Map.IM.Forms.WpfControls.Navigation;

namespace BELDERIX.IM.DORVIVIO.BOXtools.JobTemplateManager
{
    /// <summary>
    /// NavigationPanel for the JobTemplateManager.
    /// </summary>
    public partial class NavigationPanelImport : NavigationPanel
    {
        /// <summary>
        /// Creates a new NavigationPanelImport.
        /// </summary>
        public NavigationPanelImport()
        {
            // Lists the import pages in order: path choice, then action, without a template
            // selection step.
            InitializeComponent();
        }
    }
}
