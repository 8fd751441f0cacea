/*
 * Adds a settings entry to the shared root context menu of the document; the entry opens the
 * dialog for the OI_EXPORT_EXCEL configuration table. On menu initialisation it asks
 * UI.ContextMenu to create the root menu. The entry is added only if creation succeeds and the
 * root item is found among the Action context menus. License availability is decided by the same
 * product lookup and activation used by the other plug-ins.
 */
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.Data.Export.Excel.Properties;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using log4net;
using System;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.Data.Export.Excel.DocumentPlugIns
{
    class ExcelExportAdminDocumentPlugIn : DocumentPlugIn
    {
        private ILog logger;
        public ExcelExportAdminDocumentPlugIn()
        {
            // The logger is created in the constructor, so it exists before Load runs.
            logger = LogManager.GetLogger(GetType());
            Load += ExcelExportAdminDocumentPlugIn_Load;
        }

        /// <summary>
        /// Availability depends on activating a license for the product title found from the
        /// assembly's product name.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName);
        }

        private void ExcelExportAdminDocumentPlugIn_Load(object sender, EventArgs e)
        {
            var myProduct = ProductInfo.CurrentlyRunning;
        }

        public override void OnInitMenus(object sender, MenusEventArgs e)
        {
            // Base menu setup runs first, before the root menu is created.
            base.OnInitMenus(sender, e);

            var menuItemDocumentType = e.Menus.Item(DocumentContextMenuType.Action);

            var ctxMenu = new UI.ContextMenu();
            // If the root menu cannot be created, the method returns without adding anything.
            var created = ctxMenu.CreateRootDocumentContextMenu(e);
            if (!created)
            {
                return;
            }

            // The settings entry is attached to the root item found under the Action context menu;
            // if no root item is found there, nothing is added.
            var belderixMenuItem = UI.ContextMenu.GetRootDocumentContextMenu(menuItemDocumentType);
            if (belderixMenuItem != null)
            {
                AddExcelExportMenu(belderixMenuItem);
            }
        }

        private void AddExcelExportMenu(MenuItem rootMenuItem)
        {
            //Document Plugin with Einstellungen (kein Workflow)
            Autodesk.Map.IM.Forms.MenuItem myLocateMenuItem = new Autodesk.Map.IM.Forms.MenuItem();
            rootMenuItem.MenuItems.Add(myLocateMenuItem, Resources.DocPlugInExcelExportSettingsMenuItemText);
            myLocateMenuItem.Click += ExcelExportSettingsMenuItem_Click;
        }

        /// <summary>
        /// Shows the configuration table.
        /// </summary>
        private void ExcelExportSettingsMenuItem_Click(object sender, MenuItemClickEventArgs e)
        {
            // Opens the standard dialog for the configuration table, where export entries are
            // edited.
            Document.OpenDialog(BELDERIX.IM.Data.Export.Excel.DbTables.OiExcelExport.TABLE_NAME, string.Empty);
        }
    }
}
