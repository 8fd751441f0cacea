/*
 * Registers the DWG export for the host application. The application-level plug-in checks the
 * license and, when running in the AutoCAD08 product, sends a ribbon command once initialization
 * is complete. The per-document plug-in checks the same license and adds a DWG item under the
 * export root menu. Clicking that item builds a DwgExportController from the document and its
 * connection and runs the export. Both LicenseAvailable overrides take the same steps: they read
 * the assembly's product attribute, look up the product by that name and ask the license manager
 * to activate it.
 */
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using System;
using System.Linq;
using System.Reflection;


namespace BELDERIX.IM.DWG.Export.PlugIn
{
    using BELDERIX.AC.API.AcUtils;
    using BELDERIX.API.Core.Products;
    using BELDERIX.IM.API.Licensing;
    using BELDERIX.IM.DWG.Export.Common.UI;
    using BELDERIX.IM.DWG.Export.PlugIn.Controller;
    using BELDERIX.IM.DWG.Export.PlugIn.Properties;
    using Autodesk.Map.IM.Data;

    public class DwgExportPlugIn : ApplicationPlugIn
    {
        /// <summary>
        /// Validate the plugin license for the complete application
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            #region License-Control - independent from Enterprise

            // The assembly comes from the runtime type, so a subclass in another assembly would be
            // checked against that assembly's product attribute.
            Assembly currentAssembly = this.GetType().Assembly;
            string productTitle = currentAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var product = ProductManager.GetInstance().GetProductByName(productTitle);

            // When no product matches the title, product?.Title passes null as the title to
            // ActivateLicenseV4.
            return LicenseManager.GetInstance().ActivateLicenseV4(currentAssembly, product?.Title, Resources.genModulName, false, false);

            #endregion

        }

        /// <summary>
        /// If this application wants to participate in a tool bar,
        /// it should do it in this method.  This is called after the framework is loaded.
        /// </summary>
        public override void OnInitComplete(object sender, EventArgs e)
        {
            // Only the AutoCAD08 product gets the ribbon command; for any other product nothing
            // happens at this point.
            if (ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.AutoCAD08)
            {
                try
                {
                    // Hands the ribbon command name to AcHelper, so any failure while sending it
                    // lands in the catch below.
                    AcHelper.SendStringToExecute("GBRIBBON_DWGEXPORT");
                }
                catch (Exception ex)
                {
                    // A TypeInitializationException is swallowed without a message; every other
                    // exception is shown to the user in a dialog.
                    if (ex.GetType().Name != "TypeInitializationException")
                    {
                        string message = string.Format("Failed to load application {0}.\n", PlugIn.AssemblyName);
                        // Walks the inner-exception chain and puts each message on its own line.
                        // For an outer error "A" wrapping "B", the text is the header line, then
                        // "A", then "B".
                        while (ex != null)
                        {
                            message = message + ex.Message + Environment.NewLine;
                            ex = ex.InnerException;
                        }
                        System.Windows.MessageBox.Show(message, PlugIn.Name, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    }
                }
            }
        }

        public override void OnUnload(object sender, EventArgs e)
        {
            base.OnUnload(sender, e);

            switch (ProductInfo.CurrentlyRunning)
            {
                case Autodesk.Map.IM.Config.Product.AutoCAD08:
                    break;
            }
        }
    }


    public class DwgExportDocumentPlugIn : DocumentPlugIn
    {
        /// <summary>
        /// Read from the current Document on each access rather than cached, so it always follows
        /// the document's connection.
        /// </summary>
        public TBConnection Connection => Document.Connection;

        public DwgExportDocumentPlugIn()
        {
            // Subscribing in the constructor puts the handler in place before the host raises
            // Load.
            Load += new EventHandler(DocumentPlugin_Load);
        }

        #region License-Control for normal business

        /// <summary>
        /// Validate the plugin license for the complete application
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            #region License-Control - independent from Enterprise

            Assembly currentAssembly = this.GetType().Assembly;
            string productTitle = currentAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var product = ProductManager.GetInstance().GetProductByName(productTitle);

            return LicenseManager.GetInstance().ActivateLicenseV4(currentAssembly, product?.Title, Resources.genModulName, false, false);

            #endregion
        }

        #endregion

        #region DocumentPlugIn Default Methods

        private void DocumentPlugin_Load(object sender, EventArgs e)
        {
            switch (ProductInfo.CurrentlyRunning)
            {
                case Autodesk.Map.IM.Config.Product.AutoCAD08:
                    break;
            }

        }

        # endregion

        public override void OnInitMenus(object sender, MenusEventArgs e)
        {
            base.OnInitMenus(sender, e);

            // Any product other than AutoCAD08 returns here, so the DWG menu item is only added in
            // that product.
            switch (ProductInfo.CurrentlyRunning)
            {
                case Autodesk.Map.IM.Config.Product.AutoCAD08:
                    break;

                default:
                    return;
            }

            var baseUiMenu = new ContextMenu();
            var menuItem = baseUiMenu.GetExportRootMenu(Document);

            // When the context menu helper finds no export root, no DWG item is added and no error
            // is raised.
            if (menuItem != null)
                AddExportMenu(menuItem);
        }

        private void AddExportMenu(MenuItem rootMenuItem)
        {
            MenuItem dwgDataMenuItem = new MenuItem();
            dwgDataMenuItem.Desktop.Image = BELDERIX.IM.DWG.Export.PlugIn.Properties.Resources.Map2Dwg24;
            rootMenuItem.MenuItems.Add(dwgDataMenuItem, Resources.DocPlugInExportMenuItemTitle);
            // The click handler is attached once, when the item is built for this document's
            // menus.
            dwgDataMenuItem.Click += ExportMenuItem_Click;
        }


        private void ExportMenuItem_Click(object sender, MenuItemClickEventArgs e)
        {
            // A new controller is built on every click, so no export state carries over between
            // runs.
            var exportController = new DwgExportController(Connection, Document);
            exportController.RunExport();
        }
    }
}
