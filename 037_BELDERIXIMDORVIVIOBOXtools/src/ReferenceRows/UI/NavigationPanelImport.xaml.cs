/*
 * WPF navigation panel for the import wizard; its content comes from markup.
 */
using Autodesk.Map.IM.Forms.WpfControls.Navigation;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.UI
{
	public partial class NavigationPanelImport : NavigationPanel
	{
		public NavigationPanelImport()
		{
			InitializeComponent();
		}
	}
}
