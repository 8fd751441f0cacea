/*
 * Offers the Excel export through the shared root context menu of the document. For Topobase
 * system users it also offers the configuration settings entry, placed after a separator. In
 * MasterPortal the plug-in neither runs its load step nor adds menus. Clicking the export entry
 * shows a new ExcelExportUI in the workflow explorer fly-in, built on a WorkflowSupport for the
 * current document. Clicking the settings entry opens the dialog for the OI_EXPORT_EXCEL table.
 */
using System;
using BELDERIX.IM.Data.Export.Excel.Workflows.UI;
using BELDERIX.IM.Data.Export.Excel.Properties;
using BELDERIX.IM.API.Licensing;
using BELDERIX.API.Core.Products;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Config;
using log4net;
using System.Linq;
using System.Reflection;
using BELDERIX.IM.Data.Export.Excel.DbTables;

namespace BELDERIX.IM.Data.Export.Excel.DocumentPlugIns
{
    class ExcelExportDocumentPlugIn : DocumentPlugIn
    {
        private ILog logger;

        public ExcelExportDocumentPlugIn()
        {
            // The logger is created in the constructor, so it is ready before the Load and Unload
            // handlers run.
            logger = LogManager.GetLogger(GetType());
            Load += ExcelExportDocumentPlugIn_Load;
            Unload += ExcelExportDocumentPlugIn_Unload;
        }

        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName);
        }

        /// <summary>
        /// Returns early in MasterPortal, so no command registration step runs there.
        /// </summary>
        private void ExcelExportDocumentPlugIn_Load(object sender, EventArgs e)
        {
            // Prevent this plug-in from running in MasterPortal
            if (ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.MasterPortal)
            {
                return;
            }
            RegisterCommand();
        }

        /// <summary>
        /// Runs the matching unregister step when the plug-in is unloaded.
        /// </summary>
        private void ExcelExportDocumentPlugIn_Unload(object sender, EventArgs e)
        {
            UnregisterCommand();
        }

        private void RegisterCommand()
        {
        }

        private void UnregisterCommand()
        {
        }

        /// <summary>
        /// Base menu setup runs first; the MasterPortal check follows, so that product gets the
        /// base menus but none from this plug-in.
        /// </summary>
        public override void OnInitMenus(object sender, MenusEventArgs e)
        {
            base.OnInitMenus(sender, e);

            // Prevent this plug-in from adding menus in MasterPortal
            if (ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.MasterPortal)
            {
                return;
            }

            var menuItemDocumentType = e.Menus.Item(DocumentContextMenuType.Action);

            var ctxMenu = new UI.ContextMenu();
            // Menus are added only when root menu creation reports success and the root item is
            // then found under the Action context menu.
            var created = ctxMenu.CreateRootDocumentContextMenu(e, false);
            if (!created)
            {
                return;
            }

            var belderixMenuItem = UI.ContextMenu.GetRootDocumentContextMenu(menuItemDocumentType);
            if (belderixMenuItem != null)
            {
                AddExcelExportMenu(belderixMenuItem);
                // Only Topobase system users get the settings entry; other users see the export
                // entry alone.
                if (Application.Connection.IsTopobaseSystemUser)
                {
                    AddExcelExportAdminMenu(belderixMenuItem);
                }
            }
        }

        private void AddExcelExportMenu(MenuItem rootMenuItem)
        {
            Autodesk.Map.IM.Forms.MenuItem myLocateMenuItem = new Autodesk.Map.IM.Forms.MenuItem();
            rootMenuItem.MenuItems.Add(myLocateMenuItem, Resources.DocPlugInExcelExportMenuItemText);
            myLocateMenuItem.Click += ExcelExportMenuItem_Click;
        }

        private void ExcelExportMenuItem_Click(object sender, MenuItemClickEventArgs e)
        {
            // Each click creates a new WorkflowSupport and a new export UI, so no UI state carries
            // over from earlier clicks.
            var ws = new Autodesk.Map.IM.Workflows.WorkflowSupport(Document);
            var ui = new ExcelExportUI(ws);
            ws.WorkflowExplorerFlyIn.ShowControl(ui);
        }

        private void AddExcelExportAdminMenu(MenuItem rootMenuItem)
        {
            // An item captioned "-" is added first, separating the settings entry from the export
            // entry.
            rootMenuItem.MenuItems.Add(new Autodesk.Map.IM.Forms.MenuItem(), "-");
            Autodesk.Map.IM.Forms.MenuItem myLocateMenuItem = new Autodesk.Map.IM.Forms.MenuItem();
            rootMenuItem.MenuItems.Add(myLocateMenuItem, Resources.DocPlugInExcelExportSettingsMenuItemText);
            myLocateMenuItem.Click += ExcelExportSettingsMenuItem_Click;
        }

        private void ExcelExportSettingsMenuItem_Click(object sender, MenuItemClickEventArgs e)
        {
            // Opens the standard dialog for the configuration table, where export entries are
            // edited.
            Document.OpenDialog(OiExcelExport.TABLE_NAME, string.Empty);
        }
    }
}
