/*
 * A document plug-in that adds a data import entry to the GIS model layers context menu, and only
 * while the running product is Manager. The entry goes into the existing New Feature Class submenu
 * when the host provides one. Otherwise it goes into a submenu created here. Clicking the entry
 * opens the import window as a modal dialog for the current document. The license check ties the
 * plug-in to the product title found from the assembly's product attribute.
 */
using System;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Licensing;

using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.Data.Tools.Import.Views;
using Autodesk.Map.IM.CommandRegistry.API;
using System.Collections.Generic;
using Autodesk.Map.IM.Forms.Events;
using log4net;
using Autodesk.Map.IM.Config;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.Data.Tools.Import.DocumentPlugIns
{
    public class DataImportDocumentPlugIn : DocumentPlugIn
    {
        private ILog logger;
        private static string DATAIMPORTCOMMAND = "GB_IMPORTDATA";
        public DataImportDocumentPlugIn() : base()
        {
            // log4net logger named after the concrete runtime type.
            logger = LogManager.GetLogger(GetType());
            // The handlers are wired in the constructor so they are in place before the host
            // raises InitMenus, Load or Unload.
            this.InitMenus += new Autodesk.Map.IM.Forms.Events.MenusEventHandler(this.DataImportDocumentPlugIn_InitMenus);
            this.Load += new EventHandler(this.DataImportDocumentPlugIn_Load);
            this.Unload += new EventHandler(this.DataImportDocumentPlugIn_Unload);

        }
        /// <summary>
        /// Reads the product name from the assembly's AssemblyProductAttribute and looks up its
        /// title, which is null when the product manager has no entry for that name. It then asks
        /// the license manager to activate a license for this assembly under that title and the
        /// module name resource.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly assembly = GetType().Assembly;
            string product = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string title = ProductManager.GetInstance().GetProductByName(product)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, title, Properties.Resources.genModulName, false, false);
        }

        private void DataImportDocumentPlugIn_Load(object sender, EventArgs e)
        {
            Product product = ProductInfo.CurrentlyRunning;
        }

        private void DataImportDocumentPlugIn_Unload(object sender, EventArgs e)
        {
        }

        private void DataImportDocumentPlugIn_InitMenus(object sender, MenusEventArgs e)
        {

            // In every other product the menus stay unchanged.
            if (ProductInfo.CurrentlyRunning != Product.Manager)
            {
                return;
            }

            // Looks up the named New Feature Class submenu inside the GIS model layers context
            // menu. The null-conditional checks below rely on this lookup possibly returning null.
            Autodesk.Map.IM.Forms.MenuItem belderixMenu = Document.ContextMenus.Item(DocumentContextMenuType.GISModelLayers).MenuItems.Item(NamedMenuItemType.GISModelLayersNewFeatureClassMenu);
            // When the submenu already has entries, a "-" item is added before the import entry to
            // separate it. A null submenu makes the comparison false, so no separator is added.
            if (belderixMenu?.MenuItems.Count > 0)
            {
                belderixMenu.MenuItems.Add(new Autodesk.Map.IM.Forms.MenuItem { Text = "-" });
            }
            if (belderixMenu == null)
            {
                // With no host submenu, a new one is created and attached to the same context
                // menu, so the import item still has a parent.
                belderixMenu = CreateBelderixImportMenu();
            }
            belderixMenu.MenuItems.Add(CreateDataImportMenuItem());
        }
        private void RegisterCommand()
        {
            ICommandRegistry commandRegistry = Document.ApplicationObject.Services.GetService(typeof(ICommandRegistry)) as ICommandRegistry;
            ICommandAdapter commandAdapter = Document.ApplicationObject.Services.GetService(typeof(ICommandAdapter)) as ICommandAdapter;
            if (commandAdapter != null && commandRegistry != null)
            {
                var guid = new Guid("{8B362B5B-7B6D-415C-AB7E-144A067AAAA4}");
                List<TBCommandAttribute> commands = new();
                commands.Add(new TBCommandAttribute(DATAIMPORTCOMMAND, DATAIMPORTCOMMAND, TBCommandFlags.AlwaysEnabled, guid.ToString())
                {
                    CommandExecute = DataImport
                });
                commandAdapter.AddCommandToMap(commands);

                commandRegistry.Register(DATAIMPORTCOMMAND, Document.Name, DataImport);
            }
        }
        private void UnregisterCommand()
        {
            (Document.ApplicationObject.Services.GetService(typeof(ICommandRegistry)) as ICommandRegistry)?.Unregister(DATAIMPORTCOMMAND);
        }
        private Autodesk.Map.IM.Forms.MenuItem CreateBelderixImportMenu()
        {
            // A named submenu whose caption comes from the resources.
            Autodesk.Map.IM.Forms.MenuItem belderixMenu = new("NORLAVAN_ImportMenu")
            {
                Text = Properties.Resources.DocContextMenuImportTitle
            };
            // The return value of Add is discarded on purpose; the menu item itself is what the
            // caller needs.
            _ = Document.ContextMenus.Item(DocumentContextMenuType.GISModelLayers).MenuItems.Add(belderixMenu);
            return belderixMenu;
        }

        private Autodesk.Map.IM.Forms.MenuItem CreateDataImportMenuItem()
        {
            Autodesk.Map.IM.Forms.MenuItem dataImportMenuItem = new()
            {
                Text = Properties.Resources.DocContextMenuDataImportTitle
            };
            // The click is routed to DataImport, the same entry point the command path uses.
            dataImportMenuItem.Click += DataImportMenuItem_Click;

            return dataImportMenuItem;
        }

        private void DataImportMenuItem_Click(object sender, MenuItemClickEventArgs e)
        {
            // The menu click supplies no arguments, so it passes an empty array.
            DataImport(new object[] { });
        }
        private void DataImport(params object[] args)
        {
            // The window is built from the current document, and ShowDialog blocks until the user
            // closes it.
            MapImportWindow window = MapImportWindow.CreateImportInstance(Document);
            window.ShowDialog();
        }
    }
}
