/*
 * Extends the document with data synchronization support. When menus are built in Map Manager, it
 * adds a synchronization item under the root document context menu, and that item opens a modal
 * sync window for the current document. Once initialisation completes, it shows a message box if
 * the document settings hold no OID prefix. The license check uses the product named in the
 * assembly's product attribute.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.Data.Transfer.Core.Enums;
using BELDERIX.IM.Data.Transfer.Core.Settings;
using BELDERIX.IM.Data.Transfer.Core.UI;
using BELDERIX.IM.Data.Transfer.Sync.Properties;
using BELDERIX.IM.Data.Transfer.Sync.Views;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Settings;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.Data.Transfer.Sync.DocumentPlugIns
{
    public class DataSyncDocumentPlugIn : DocumentPlugIn
    {
        #region Constructor

        public DataSyncDocumentPlugIn() { }

        #endregion

        public sealed override bool LicenseAvailable()
        {
            var currentAssembly = GetType().Assembly;
            // The product name comes from the assembly's AssemblyProductAttribute and is then
            // looked up in the product manager. If no product matches, the title passed on is
            // null.
            var productName = currentAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var product = ProductManager.GetInstance().GetProductByName(productName);
            return LicenseManager.GetInstance().ActivateLicenseV4(currentAssembly, product?.Title, Resources.genModulName, false, false);
        }

        #region DocumentPlugIn

        public override void OnInitMenus(object sender, MenusEventArgs e)
        {
            base.OnInitMenus(sender, e);
            // Only Map Manager gets the menu; in any other running product the base menus stay
            // unchanged.
            if (ProductInfo.CurrentlyRunning != Product.MapManager)
                return;

            var documentMenu = e.Menus.Item(DocumentContextMenuType.DocumentContextMenu);
            var contextMenu = new ContextMenu();
            // If the root document context menu can't be created, no item is added.
            if (!contextMenu.CreateRootDocumentContextMenu(e, false))
                return;

            // The root item is read back from the document context menu and may be null, in which
            // case nothing is added.
            var rootMenuItem = ContextMenu.GetRootDocumentContextMenu(documentMenu);
            if (rootMenuItem != null)
                AddDataSyncMenu(rootMenuItem);
        }

        private void AddDataSyncMenu(MenuItem rootMenuItem)
        {
            var synchronizationMenu = new MenuItem();
            rootMenuItem.MenuItems.Add(synchronizationMenu, Resources.DocPlugInSynchronizationMenuItemText);
            synchronizationMenu.Click += SynchronizationMenuItem_Click;
        }

        private void SynchronizationMenuItem_Click(object sender, MenuItemClickEventArgs e)
        {
            // ShowDialog blocks the click handler until the sync window is closed.
            MapSyncWindow.CreateSyncInstance(Document).ShowDialog();
        }

        public override void OnInitComplete(object sender, EventArgs e)
        {
            base.OnInitComplete(sender, e);
            IsOIDSet();
        }

        private void IsOIDSet()
        {
            // Connections whose type resolves to IndustryModelType.None skip the check, so no
            // message appears for them.
            if (ConnectionTypeSettingsController.GetConnectionType(Document.Connection, false) == IndustryModelType.None)
                return;

            // The prefix is read from database-dependent settings, section BELDERIX.OID.SETTINGS,
            // key OID-PREFIX. A null or empty value shows the warning, with a newline passed in as
            // the format argument.
            if (string.IsNullOrEmpty(((SettingsBase)Document.Settings).ReadString("BELDERIX.OID.SETTINGS",
                "OID-PREFIX", Dependency.Database)))
                MessageBox.Show(string.Format(Resources.DocumentPlugin_OIDCheck, Environment.NewLine));

        }
        #endregion
    }
}
