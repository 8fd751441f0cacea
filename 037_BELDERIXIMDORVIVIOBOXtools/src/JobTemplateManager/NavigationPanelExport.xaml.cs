using Autodesk.Map.IM.Forms.WpfControls.Navigation;

namespace BELDERIX.IM.DORVIVIO.BOXtools.JobTemplateManager
{
    /// <summary>
    /// NavigationPanel for the JobTemplateManager.
    /// </summary>
    public partial class NavigationPanelExport : NavigationPanel
    {
        /// <summary>
        /// Creates a new NavigationPanelExport.
        /// </summary>
        public NavigationPanelExport()
        {
            // Lists the export pages in order: template selection, path choice, action.
            InitializeComponent();
        }
    }
}
