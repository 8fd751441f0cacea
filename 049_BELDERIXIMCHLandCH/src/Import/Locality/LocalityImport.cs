/*
 * Adds a locality-import entry to the host's navigation context menu. When the entry is clicked
 * and the selected job is editable, it opens the import window for the current connection.
 */
using System.Windows.Forms;

namespace BELDERIX.IM.CH.LandCH.Import.Locality
{
    using BELDERIX.IM.CH.LandCH.Import.Locality.Views;

    public sealed class LocalityImport : DocumentPlugIn
    {
        /// <summary>
        /// Menu
        /// </summary>
        public Autodesk.Map.IM.Forms.MenuItem menuLocalityImport = new Autodesk.Map.IM.Forms.MenuItem();
        /// <summary>
        /// LocalityImport
        /// </summary>
        public LocalityImport()
        {
            // Menu building is deferred to the host's InitMenus event, which supplies the menus
            // this entry is added to.
            InitMenus += LocalityImport_InitMenus;
            
        }

        private void LocalityImport_InitMenus(object sender, Autodesk.Map.IM.Forms.Events.MenusEventArgs e)
        {            
            // The entry is added only when the running product is not the point-numbering industry
            // model; otherwise no menu item appears.
            if (Autodesk.Map.IM.Config.Product.IndustryModelPointNumbering != Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning)
            {
                Autodesk.Map.IM.Forms.MenuItem menu;
                // The entry becomes a child of the Redo item of the navigation context menu, not a
                // top-level item of that menu.
                menu = e.Menus[Autodesk.Map.IM.Forms.DocumentContextMenuType.Navigation].MenuItems[Autodesk.Map.IM.Forms.NamedMenuItemType.Redo];
                menuLocalityImport.Text = Properties.Resources.LocalityImportMenuName;
                menuLocalityImport.Click += new Autodesk.Map.IM.Forms.Events.MenuItemClickEventHandler(this.menuLocalityImport_Click);
                menu.MenuItems.Add(menuLocalityImport);
            }
        }

        private void menuLocalityImport_Click(object sender, Autodesk.Map.IM.Forms.Events.MenuItemClickEventArgs e)
        {
            string message;
            // The editability check comes first; if the selected job is not editable, its reason
            // is shown as an error and no window opens.
            if (!Connection.Jobs.Selected.IsInEditableState(out message))
            {
                Application.MessageBox(message, Properties.Resources.genModulName, MessageBoxIcon.Error);
                return;
            }

            ShowImportForm();
        }

        /// <summary>
        /// Opens the WPF window; in a method of its own, so that the check above runs where WPF
        /// cannot be loaded.
        /// </summary>
        private void ShowImportForm()
        {
            ImportFormView form;
            form = new ImportFormView(Connection);
            form.Show();           
        }
    }
}
