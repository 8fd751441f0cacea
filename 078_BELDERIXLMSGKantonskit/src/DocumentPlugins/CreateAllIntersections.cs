/*
 * Adds a "LMCH KK Tools" submenu with one entry, "Alle Verschnitte ausführen", to the Map tab
 * context menu of a project, but only under the OW product line. Clicking the entry calculates
 * every intersection defined on the document connection for the selected job, except the one named
 * "Real Estate old/Real Estate new". It then shows a message box with a count.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Config;

namespace BELDERIX.LM.SG.Kantonskit.DocumentPlugins
{
    public class CreateAllIntersections : DocumentPlugIn
    {
        public CreateAllIntersections()
            : base()
        {
            this.InitMenus += new MenusEventHandler(CreateAllIntersections_InitMenus);
          
        }

        public override bool LicenseAvailable()
        {
            return true;
        }

        void CreateAllIntersections_InitMenus(object sender, MenusEventArgs e)
        {
            // Under any other product no menu entries are created, so the click handler is never
            // wired.
            if (ProductInfo.CurrentlyRunning == Product.OwProductLine)
            {
                // Map on Web Project Tab Context Menü "Map"    
                Menu menu = e.Menus.Item(DocumentContextMenuType.ProjectMapTabMap);

                // Add a menu for the LMCH KK Tools
                MenuItem lmch_menu = new MenuItem();
                lmch_menu.Text = "LMCH KK Tools";
                menu.MenuItems.Add(lmch_menu);

                // Add a subitem that runs all intersections
                MenuItem mi_runALLIs = new MenuItem();
                mi_runALLIs.Text = "Alle Verschnitte ausführen";
                mi_runALLIs.Click += new MenuItemClickEventHandler(runAllIs_Click);
                lmch_menu.MenuItems.Add(mi_runALLIs);
                
            }

        }

        private void runAllIs_Click(object sender, MenuItemClickEventArgs e)
        {
            Intersections ListOfIS = Document.Connection.Intersections;
            
            // x is incremented before the name check, so the excluded intersection is counted too:
            // with three intersections, one of them excluded, two calculations run and the message
            // reports 3.
            int x = 0;

            foreach (Intersection ISx in ListOfIS)
            {
                x++;

                // Exact, case-sensitive string comparison against the intersection name.
                if (!(ISx.Name.ToString() == "Real Estate old/Real Estate new"))
                {
                    // Each calculation runs against whichever job is currently selected.
                    Document.Connection.CalculateIntersections(ISx, Document.Connection.Jobs.Selected);
                }

            }

            Application.MessageBox("Es wurden " + x.ToString() + " Verschnitte ausgeführt!", "Abgeschlossen...");
            
        }


        
    }
}
