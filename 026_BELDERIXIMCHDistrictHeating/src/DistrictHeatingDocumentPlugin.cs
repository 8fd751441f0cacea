/*
 * Adds an XML import entry to the document's default context menu and, when it is chosen, opens
 * the import form in the workflow explorer fly-in. OnLoad builds the menu after the base load has
 * run. When one specific product edition is running, it adds no menu. The license check takes the
 * product title from the assembly's product attribute before activating.
 */
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Workflows;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.DistrictHeating.Properties;
using BELDERIX.IM.CH.DistrictHeating.XmlImport;

namespace BELDERIX.IM.CH.DistrictHeating
{
    public sealed class DistrictHeatingDocumentPlugin : DocumentPlugIn
    {
        private MenuItem menuItemXMLImport = new MenuItem();

        /// <summary>
        /// Activates the license for this assembly under the title registered for its product name.
        /// Unlike the option pages and the dialog plugin, this class passes true for both trailing
        /// flags.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var moduleAssembly = GetType().Assembly;
            var productName = moduleAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(moduleAssembly, productTitle, Resources.genModulName, true, true);
        }

        public override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);

            if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Geoideal_CH)
            {
                return;
            }

            InitdocumentMenu();
        }

        private void InitdocumentMenu()
        {
            // Reuses an existing Export submenu if there is one. Otherwise it creates a titled
            // one, so the import item always has a parent.
            MenuItem exportMenuItem = Document.ContextMenus.Item(DocumentContextMenuType.Default).MenuItems.Item(NamedMenuItemType.Export);
            
            if (exportMenuItem == null)
            {
                exportMenuItem = new MenuItem {Text = Resources.XmlImportRootExportMenuTitle};
                Document.ContextMenus.Item(DocumentContextMenuType.Default).MenuItems.Add(exportMenuItem);
            }

            menuItemXMLImport.Text = Resources.XmlImportTitle;
            exportMenuItem.MenuItems.Add(menuItemXMLImport);

            menuItemXMLImport.Click += MenuItemXmlImport_Click;
        }

        private void MenuItemXmlImport_Click(object sender, MenuItemClickEventArgs e)
        {
            // Each click builds a new workflow support object and a new form, so no import state
            // carries over from one click to the next.
            var workflowSupport = new WorkflowSupport(Document);
            var xmlImportform = new XmlImportForm(workflowSupport);
            workflowSupport.WorkflowExplorerFlyIn.ShowControl(xmlImportform);
            workflowSupport.WorkflowExplorerFlyIn.SetWorkflowTitle(Resources.XmlImportTitle);
        }
    }
}
