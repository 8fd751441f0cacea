/*
 * Adds a batch configuration entry to the document's admin context menu and opens the batch
 * configuration window when that entry is clicked. The entry is added only after the root context
 * menu helper reports success. License availability is decided by activating a license for this
 * assembly's product.
 */
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.Data.Export.SDF.UI;

namespace BELDERIX.IM.Data.Export.SDF.DocumentPlugIns
{
    public sealed class BatchConfiguratorHelperDocumentPlugIn : DocumentPlugIn
    {
        public sealed override bool LicenseAvailable()
        {
            Assembly executingAssembly = GetType().Assembly;
            // The product name comes from this assembly's AssemblyProduct attribute and is used to
            // look up the product title; an unknown product gives a null title.
            string assemblyProduct = executingAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string title = ProductManager.GetInstance().GetProductByName(assemblyProduct)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(executingAssembly, title, Properties.Resources.genModulName, false, false);
        }

        public override void OnInitMenus(object sender, MenusEventArgs e)
        {
            base.OnInitMenus(sender, e);
            Menu contextMenu = e.Menus.Item(DocumentContextMenuType.Admin);
           
            bool menuCreated = new ContextMenu().CreateRootDocumentContextMenu(e, true);

            // If the root menu was not created, no entry is added.
            if (!menuCreated)
            {
                return;
            }

            // The root item is looked up in the admin context menu, where it was created above.
            MenuItem rootContextMenu = ContextMenu.GetRootDocumentContextMenu(contextMenu);

            if (rootContextMenu != null)
            {
                AddBatchConfigHelperMenu(rootContextMenu);
            }
        }

        private void AddBatchConfigHelperMenu(MenuItem rootMenuItem)
        {
            MenuItem writeButton = new MenuItem();
            rootMenuItem.MenuItems.Add(writeButton, Properties.Resources.DocPlugInBatchConfigHelperMenuItemText);
            writeButton.Click += BatchConfigHelperMenuItem_Click;
        }
        
        private void BatchConfigHelperMenuItem_Click(object sender, MenuItemClickEventArgs e)
        {
            // The window is opened modally for the plug-in's current document.
            BatchConfigWindow batchConfigHelperWindow = new BatchConfigWindow(Document);
            batchConfigHelperWindow.ShowDialog();
        }
    }
}
