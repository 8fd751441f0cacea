/*
 * Adds a submenu to the mini-map context menu of the DesktopNet product. Its single command runs
 * every intersection defined on the connection for the selected job, skipping one intersection by
 * name, and then reports how many intersections it went through.
 */
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources.Tiff;

namespace BELDERIX.LM.SO.Kantonskit.DocumentPlugins
{
    public class CreateAllIntersections : DocumentPlugIn
    {
        public CreateAllIntersections()
        {
            InitMenus += CreateAllIntersections_InitMenus;
            
        }

        /// <summary>
        /// Methode überschreiben, damit das PlugIn immer geladen wird
        /// </summary>
        /// <returns>Immer true.</returns>
        public override bool LicenseAvailable()
        {
            return true;
        }

        /// <summary>
        /// Ereignis für InitMenus
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Arugment object</param>
        private void CreateAllIntersections_InitMenus(object sender, Autodesk.Map.IM.Forms.Events.MenusEventArgs e)
        {
            // Only the DesktopNet product gets the submenu, and a new parent item and child item
            // are built on every InitMenus call.
            if (Product.DesktopNet == ProductInfo.CurrentlyRunning)
            {
                Autodesk.Map.IM.Forms.Menu menu = e.Menus[DocumentContextMenuType.ViewMiniMap];

                Autodesk.Map.IM.Forms.MenuItem myMenu = new Autodesk.Map.IM.Forms.MenuItem();
                myMenu.Text = "LMCH KK Tools";

                menu.MenuItems.Add(myMenu);
                Autodesk.Map.IM.Forms.MenuItem menuItem = new Autodesk.Map.IM.Forms.MenuItem();
                menuItem.Text = "Alle Verschnitte ausführen";
                menuItem.Click += new Autodesk.Map.IM.Forms.Events.MenuItemClickEventHandler(this.runAllIs_Click);

                myMenu.MenuItems.Add(menuItem);
            }
        }
       

       

        private void runAllIs_Click(object sender, Autodesk.Map.IM.Forms.Events.MenuItemClickEventArgs e)
        {
            Intersections inters = Document.Connection.Intersections;

            int counter = 0;
            // The counter is raised before the name check, so the reported total includes the
            // skipped intersection. With five intersections, one of them the skipped one, four are
            // calculated and the box says 5.
            foreach (Intersection inter in inters)
            {
                counter++;
                if (inter.Name == "Real Estate old/Real Estate new")
                {
                    continue;
                }

                // Each intersection is calculated for whichever job is selected at the time of the
                // click.
                Document.Connection.CalculateIntersections(inter, Document.Connection.Jobs.Selected);
            }

            Application.MessageBox("Es wurden " + counter + " Verschnitte ausgeführt!", "Abgeschlossen...");
        }
    }
}
