/*
 * WPF navigation panel for the export wizard; its content comes from markup.
 */
using Autodesk.Map.IM.Forms.WpfControls.Navigation;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.UI
{
	public partial class NavigationPanelExport : NavigationPanel
	{
		public NavigationPanelExport()
		{
			InitializeComponent();
		}
	}
}
