/*
 * Adds a wizard entry to both the data export and data import submenus of the document tree root
 * context menu, except when the running product is Asset. Each click builds a fresh
 * WizardDataObject for the current document, hands it with an export or import navigation panel to
 * a DefaultWizardController, and shows the resulting WizardWindow modeless. The data object is
 * shared between the wizard pages and the window's Closing handler, which reads CanCloseSilently
 * to decide whether to ask before closing. LicenseAvailable gates the plug-in on a license looked
 * up by the assembly's product name.
 */
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Forms.WpfControls.Wizard;
using System;
using System.ComponentModel;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Forms.Integration;

namespace BELDERIX.IM.DORVIVIO.BOXtools.JobTemplateManager
{
    public class JobTemplateManager : DocumentPlugIn
    {
        /// <summary>
        /// Created once per plug-in instance and reused every time the menus are initialised, so
        /// its Click handler is re-wired rather than the item being rebuilt.
        /// </summary>
        public MenuItem menuWizExporter = new MenuItem();
        public MenuItem menuWizImporter = new MenuItem();

        public JobTemplateManager()
        {
            // Menu entries are built only when the host raises InitMenus, not in the constructor.
            this.InitMenus += new MenusEventHandler(this.JobTemplateManager_InitMenus);
        }
        private void JobTemplateManager_InitMenus(object sender, MenusEventArgs e)
        {
            if (ProductInfo.CurrentlyRunning != Product.Asset)
            {
                Autodesk.Map.IM.Forms.Menu menuJobs = e.Menus.Item(DocumentContextMenuType.ContextMenuDocumentTreeRoot);

                // Get export/import submenu
                MenuItem menuExport = menuJobs.MenuItems.Item(NamedMenuItemType.DATAEXPORT);
                MenuItem menuImport = menuJobs.MenuItems.Item(NamedMenuItemType.DATAIMPORT);
                
                menuWizExporter.Text = Properties.Resources.JobTemplateManagerWizardMenuTitle;
                // Removing before adding keeps exactly one handler attached if InitMenus runs more
                // than once; removing a handler that is not attached does nothing.
                menuWizExporter.Click -= new MenuItemClickEventHandler(menuWizardExport_Click);
                menuWizExporter.Click += new MenuItemClickEventHandler(menuWizardExport_Click);

                // Add it to the Export context menu
                menuExport.MenuItems.Add(menuWizExporter);

                menuWizImporter.Text = Properties.Resources.JobTemplateManagerWizardMenuTitle;
                menuWizImporter.Click -= new MenuItemClickEventHandler(menuWizardImport_Click);
                menuWizImporter.Click += new MenuItemClickEventHandler(menuWizardImport_Click);

                // Add it to the Import context menu
                menuImport.MenuItems.Add(menuWizImporter);
            }
        }

        private void menuWizardExport_Click(object sender, MenuItemClickEventArgs e)
        {
            // create Navigation Panel and Data Object and hand it over to the wizard dialog
            NavigationPanelExport navigationPanel = new NavigationPanelExport();
            // A new data object per click means each wizard window starts with empty paths and its
            // own CanCloseSilently flag, so two open windows do not share this state.
            WizardDataObject dataObject = new WizardDataObject(Document);
            DefaultWizardController aController = new DefaultWizardController(Document.ApplicationObject, dataObject);
            WizardWindow aWindow = aController.CreateWizardWindow(Properties.Resources.JobTemplateManagerWizardTitle, navigationPanel);

            // custom closing
            aWindow.Closing += delegate (object dummy, CancelEventArgs args1)
            {
                // Closing is vetoed only when CanCloseSilently is false and the user answers
                // anything other than Yes; with the flag set, the window closes without a prompt.
                if (!dataObject.CanCloseSilently && (MessageBox.Show(Properties.Resources.ConfirmCancelText, Properties.Resources.JobTemplateManagerWizardTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes))
                {
                    args1.Cancel = true;
                }
            };
            
            // show dialog
            ElementHost.EnableModelessKeyboardInterop(aWindow);
            // Show returns immediately, so this handler ends while the wizard stays open; the
            // keyboard interop call just before it lets the WPF window receive keyboard input
            // while hosted by the Windows Forms application.
            aWindow.Show();
        }

        private void menuWizardImport_Click(object sender, MenuItemClickEventArgs e)
        {
            // create Navigation Panel and Data Object and hand it over to the wizard dialog
            NavigationPanelImport navigationPanel = new NavigationPanelImport();
            WizardDataObject dataObject = new WizardDataObject(Document);
            DefaultWizardController aController = new DefaultWizardController(Document.ApplicationObject, dataObject);
            WizardWindow aWindow = aController.CreateWizardWindow(Properties.Resources.JobTemplateManagerWizardTitle, navigationPanel);

            // custom closing
            aWindow.Closing += delegate (object dummy, CancelEventArgs args1)
            {
                if (!dataObject.CanCloseSilently && (MessageBox.Show(Properties.Resources.ConfirmCancelText, Properties.Resources.JobTemplateManagerWizardTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes))
                {
                    args1.Cancel = true;
                }
            };

            // show dialog
            ElementHost.EnableModelessKeyboardInterop(aWindow);
            aWindow.Show();
        }

        public sealed override Boolean LicenseAvailable()
        {
            Assembly asm = base.GetType().Assembly;
            // The product name comes from the AssemblyProductAttribute of the assembly that
            // declares the runtime type of this plug-in.
            string prod = asm.GetCustomAttributes(typeof(AssemblyProductAttribute), false).OfType<AssemblyProductAttribute>().FirstOrDefault().Product;
            // If the product manager has no product with that name, the null-conditional yields a
            // null title, which is still passed on.
            var title = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(prod)?.Title;
            // The boolean result of the activation call is returned unchanged as the license
            // decision.
            return BELDERIX.IM.API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(asm, title, Properties.Resources.genModulName, false, false);
        }
    }
}
