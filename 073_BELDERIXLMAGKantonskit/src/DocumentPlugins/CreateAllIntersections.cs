/*
 * Adds a submenu with one entry to the document's default context menu, but only when the running
 * product is IntelliMap. Clicking the entry recalculates every intersection of the connection
 * except the one named "Real Estate old/Real Estate new", in the currently selected job. It then
 * shows a completion message with a count.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Config;

namespace BELDERIX.LM.AG.Kantonskit.DocumentPlugins
{
    public class CreateAllIntersections : DocumentPlugIn
    {
        public CreateAllIntersections()
        {
            // Hooks the menu builder once per plug-in instance; the InitMenus handler then builds
            // the submenu.
            Initialize();
        }

        public override bool LicenseAvailable()
        {
            return true;
        }

        #region override events

       

        private void Initialize()
        {
            InitMenus += CreateAllIntersections_InitMenus;
        }

        #endregion

        #region eventhandlers

        private void CreateAllIntersections_InitMenus(object sender, MenusEventArgs e)
        {
            // In any other product no menu entries are added, so the recalculation cannot be
            // started from this plug-in.
            if (Product.IntelliMap == ProductInfo.CurrentlyRunning)
            {
                Menu myMenu = e.Menus[DocumentContextMenuType.DefaultContextMenu];
                MenuItem myMenuItem = new MenuItem {Text = "LMCH KK Tools"};
                myMenu.MenuItems.Add(myMenuItem);

                MenuItem myMenuItemRun = new MenuItem {Text = "Alle Verschnitte ausführen"};
                myMenuItem.MenuItems.Add(myMenuItemRun);
                myMenuItemRun.Click += new MenuItemClickEventHandler(runAllIs_Click);
            }
        }

        private void runAllIs_Click(object sender, MenuItemClickEventArgs e)
        {
            Intersections allIntersects = this.Document.Connection.Intersections;
            int i = 0;
            foreach (Intersection intersection in allIntersects)
            {
                i++;
                if (intersection.Name != "Real Estate old/Real Estate new")
                {
                    // Each intersection is calculated for the job that is selected when the click
                    // happens; Jobs.Selected is read again on every pass of the loop.
                    this.Document.Connection.CalculateIntersections(intersection, this.Document.Connection.Jobs.Selected);
                }
            }
            this.Application.MessageBox("Es wurden " + i.ToString() + " Verschnitte ausgeführt!", "Abgeschlossen...");
        }
        #endregion
    }
}
