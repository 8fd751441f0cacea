using System.Reflection;
using System.Linq;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Forms.Events;

using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.InterlisCH.UserControl;

namespace BELDERIX.IM.InterlisCH.DocumentPlugin
{
  /// <summary>
  /// Document plugin class for performing tasks in the document context.
  /// </summary>
	public class InterlisDocumentPlugIn : Autodesk.Map.IM.Forms.DocumentPlugIn
    {
        /// <summary>
        /// class variable for the menu item cluster
        /// </summary>
		private Autodesk.Map.IM.Forms.MenuItem menuItemAfterTasks = new MenuItem();

		public InterlisDocumentPlugIn()
		{
			// The menu is wired up in Load rather than in the constructor because Document is used
			// there.
			this.Load += new System.EventHandler(this.InterlisDocumentPlugIn_Load);
		}

        /// <summary>
        /// Checks the licensing
        /// </summary>
        /// <returns>True, if license has valid license for this product, otherwise false.</returns>
        public sealed override bool LicenseAvailable()
        {
            Assembly currentAssembly = this.GetType().Assembly;
            // This needs an AssemblyProductAttribute on the assembly; without one FirstOrDefault
            // returns null and reading Product throws.
            string productName = currentAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // An unknown product name gives a null title through the null-conditional, which is
            // passed on to the license check as is.
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(currentAssembly, productTitle, Properties.Resources.genModulName, false, false);
        }


        /// <summary>
        /// Allocate the entries on the context-menu-item and attach the click-event
        /// </summary>
        private void InterlisDocumentPlugIn_Load(object sender, System.EventArgs e)
        {
            // Kein asynchroner Thread
            if (ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.DataStudioASync)
            {
                // In the asynchronous Data Studio process no menu is added.
                return;
            }

            // The after-tasks entry is attached under the default explorer context menu; when that
            // item does not exist yet, a new import menu is created to hold it.
            MenuItem sMenu = this.Document.ContextMenus.Item(DocumentContextMenuType.DocumentExplorerObjects).MenuItems.Item(NamedMenuItemType.Default);

            //add import-menu-item
            if (sMenu == null)
            {
                sMenu = new MenuItem();
                sMenu.Text = Properties.Resources.MenuImportTitle;
                this.Document.ContextMenus.Item(DocumentContextMenuType.DocumentExplorerObjects).MenuItems.Add(sMenu);
            }

            //add after-tasks-menu-item
            this.menuItemAfterTasks.Text = Properties.Resources.MenuItemAterTaskTitle;
            // Each Load adds the same item and handler again; a second Load would give a duplicate
            // entry and a double click handler.
            sMenu.MenuItems.Add(this.menuItemAfterTasks);
            this.menuItemAfterTasks.Click += new Autodesk.Map.IM.Forms.Events.MenuItemClickEventHandler(this.menuItemAfterTasks_Click);
        }

        /// <summary>
        /// The workflow calling method for the importation of additional objects
        /// </summary>
        private void menuItemAfterTasks_Click(object sender, MenuItemClickEventArgs e)
        {
            // A new WorkflowSupport is created for each click, so every click shows a fresh
            // AfterImportTasks control in the fly-in.
            WorkflowSupport sWorkflowSupport = new WorkflowSupport(this.Document);

            AfterImportTasks oControl = new AfterImportTasks(sWorkflowSupport);

            sWorkflowSupport.WorkflowExplorerFlyIn.ShowControl(oControl);
            sWorkflowSupport.WorkflowExplorerFlyIn.SetWorkflowTitle(Properties.Resources.WfFormAfterTasksTitle);
        }
	}
}
