using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms.WpfControls.Navigation;

namespace BELDERIX.IM.CH.InterlisExport.Configuration.Export
{
	/// <summary>
	/// Represents a WPF NavigationPanel that will provide user navigation for the ConfigExtWizard.
	/// </summary>
	public partial class ConfigExportNavigationPanel : NavigationPanel
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigExportNavigationPanel"/> class.
		/// </summary>
		public ConfigExportNavigationPanel()
		{
			// Creates the named links to the data page and the automatic page.
			InitializeComponent();
		}
	}
}
