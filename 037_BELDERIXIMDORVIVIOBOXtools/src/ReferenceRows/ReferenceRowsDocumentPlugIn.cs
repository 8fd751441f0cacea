/*
 * Adds export and import entries to a document context menu and opens a modeless reference-rows
 * wizard from each. The constructor subscribes to InitMenus, and the handler hangs the two menu
 * items under the export and import submenus, except when the running product is value 7. Each
 * click builds its own WizardDataObject, hands it to a wizard controller with an export or import
 * navigation panel, and shows the window. On closing, the user must confirm unless the data
 * object's CanCloseSilently is set. LicenseAvailable works out the product title from the
 * assembly's product attribute before asking the license manager.
 */
using System.Linq;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Forms.WpfControls.Wizard;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.UI;
using System.Windows;
using System.Windows.Forms.Integration;
using WinForms = System.Windows.Forms;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows
{
	public sealed class ReferenceRowsDocumentPlugIn : DocumentPlugIn
	{
		/// <summary>
		/// Kept as fields so each InitMenus call reuses the same two items instead of building new
		/// ones.
		/// </summary>
		public MenuItem menuWizExporter = new MenuItem();

		public MenuItem menuWizImporter = new MenuItem();

		public ReferenceRowsDocumentPlugIn()
		{
			base.InitMenus += ReferenceRowsDocumentPlugIn_InitMenus;
		}

		public sealed override bool LicenseAvailable()
		{
			Assembly assembly = ((object)this).GetType().Assembly;
			string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
			// If no product matches the name, the title passed on below is null.
			string text = ProductManager.GetInstance().GetProductByName(productName)?.Title;
			return LicenseManager.GetInstance().ActivateLicenseV4(assembly, text, Resources.genModulName, false, false);
		}

		private void ReferenceRowsDocumentPlugIn_InitMenus(object sender, MenusEventArgs e)
		{
			if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning != (Autodesk.Map.IM.Config.Product)7)
			{
				Autodesk.Map.IM.Forms.Menu contextMenu = e.Menus.Item((DocumentContextMenuType)4001);
				Autodesk.Map.IM.Forms.MenuItem exportMenu = contextMenu.MenuItems.Item((NamedMenuItemType)1);
				Autodesk.Map.IM.Forms.MenuItem importMenu = contextMenu.MenuItems.Item((NamedMenuItemType)0);
				menuWizExporter.Text = Resources.ReferenceRowsWizardMenuTitle;
				// Removing before adding keeps a single Click handler on the reused item when
				// menus are initialised more than once.
				menuWizExporter.Click -= WizardExport_Click;
				menuWizExporter.Click += WizardExport_Click;
				exportMenu.MenuItems.Add(menuWizExporter);
				menuWizImporter.Text = Resources.ReferenceRowsWizardMenuTitle;
				menuWizImporter.Click -= WizardImport_Click;
				menuWizImporter.Click += WizardImport_Click;
				importMenu.MenuItems.Add(menuWizImporter);
			}
		}

		private void WizardExport_Click(object sender, MenuItemClickEventArgs e)
		{
			NavigationPanelExport panel = new NavigationPanelExport();
			UI.WizardDataObject dataObject = new UI.WizardDataObject(base.Document);
			DefaultWizardController defaultWizardController = new DefaultWizardController(base.Document.ApplicationObject, dataObject);
			WizardWindow wizardWindow = defaultWizardController.CreateWizardWindow(Resources.ReferenceRowsWizardTitle, panel);
			// The lambda captures this click's dataObject, so the close check reads the state of
			// this wizard only.
			wizardWindow.Closing += delegate(object dummy, System.ComponentModel.CancelEventArgs args1)
			{
				// Closing goes ahead without a prompt when CanCloseSilently is true, and also when
				// the user answers Yes. Any other answer cancels the close.
				if (!dataObject.CanCloseSilently && MessageBox.Show(Resources.ConfirmCancelText, Resources.ReferenceRowsWizardTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
				{
					args1.Cancel = true;
				}
			};
			// Needed because the WPF window is shown modeless from a WinForms host; without it,
			// keyboard input may not reach the window's controls.
			ElementHost.EnableModelessKeyboardInterop(wizardWindow);
			wizardWindow.Show();
		}

		private void WizardImport_Click(object sender, MenuItemClickEventArgs e)
		{
			NavigationPanelImport panel = new NavigationPanelImport();
			UI.WizardDataObject dataObject = new UI.WizardDataObject(base.Document);
			DefaultWizardController defaultWizardController = new DefaultWizardController(base.Document.ApplicationObject, dataObject);
			WizardWindow wizardWindow = defaultWizardController.CreateWizardWindow(Resources.ReferenceRowsWizardTitle, panel);
			wizardWindow.Closing += delegate(object dummy, System.ComponentModel.CancelEventArgs args1)
			{
				if (!dataObject.CanCloseSilently && MessageBox.Show(Resources.ConfirmCancelText, Resources.ReferenceRowsWizardTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
				{
					args1.Cancel = true;
				}
			};
			ElementHost.EnableModelessKeyboardInterop(wizardWindow);
			wizardWindow.Show();
			// The meta tables reload after the window is already shown, and any exception from it
			// is swallowed, so the wizard stays open either way.
			try
			{
				base.Document.Connection.LoadMetaTables(false);
			}
			catch
			{
			}
		}
	}
}
