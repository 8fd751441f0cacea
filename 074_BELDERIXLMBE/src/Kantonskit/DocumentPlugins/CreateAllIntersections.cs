using BELDERIX.LM.BE.Kantonskit.Properties;
using log4net;
using System;

namespace BELDERIX.LM.BE.Kantonskit.DocumentPlugins
{
  //#Document plug-in class for creating all intersections in the active documnet
  public class CreateAllIntersections : Autodesk.Map.IM.Forms.DocumentPlugIn
  {
    public CreateAllIntersections()
    {
      this.InitMenus += new Autodesk.Map.IM.Forms.Events.MenusEventHandler(CreateAllIntersections_InitMenus);
    }

    ///<summary>
    /// Enable LicenseManager for a document plugin.
    /// This method always returns true.
    ///</summary>
    public override Boolean LicenseAvailable()
    {
      return true;
    }

    /// <summary>
    /// This event only occurs once, namely when the menu is opened for the very first time. This is necessary
    /// when we are adding menu items
    /// </summary>
    /// <param name="sender">sending object</param>
    /// <param name="e">event argument</param>
    private void CreateAllIntersections_InitMenus(object sender, Autodesk.Map.IM.Forms.Events.MenusEventArgs e)
    {
      // The tools menu is only added when the running product is Respond; in other products this
      // plug-in adds nothing.
      if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Respond)
      {
        // The new Tools entry goes into the document's main menu, and the run item is nested under
        // it.
        Autodesk.Map.IM.Forms.Menu docMenu = e.Menus[Autodesk.Map.IM.Forms.DocumentContextMenuType.Menu];
        Autodesk.Map.IM.Forms.MenuItem mnuTools = new Autodesk.Map.IM.Forms.MenuItem();
        mnuTools.Text = Resources.DocPlugInCreateIsMenuToolsTitle;
        docMenu.MenuItems.Add(mnuTools);
        Autodesk.Map.IM.Forms.MenuItem mnuCreateIs = new Autodesk.Map.IM.Forms.MenuItem();
        mnuCreateIs.Text = Resources.DocPlugInCreateIsMenuRunIsTitle;
        mnuCreateIs.Click += new Autodesk.Map.IM.Forms.Events.MenuItemClickEventHandler(runAllIs_Click);
        mnuTools.MenuItems.Add(mnuCreateIs);
      }
    }

    /// <summary>
    /// Creates all intersections in the loaded document
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">event-param</param>
    private void runAllIs_Click(object sender, Autodesk.Map.IM.Forms.Events.MenuItemClickEventArgs e)
    {
      Autodesk.Map.IM.Data.Intersections sisList = this.Document.Connection.Intersections;
      int sisCount = 0;
      foreach (Autodesk.Map.IM.Data.Intersection sis in sisList)
      {
        // The count runs before the name check, so the message reports how many intersections were
        // visited, not how many were recalculated.
        sisCount += 1;
        // One named intersection is skipped and not recalculated, yet it has already been counted
        // above, so the reported number covers every intersection in the list.
        if(!sis.Name.Equals(@"Real Estate old/Real Estate new"))
        {
          // Each calculation is attached to the currently selected job.
          this.Document.Connection.CalculateIntersections(sis,this.Document.Connection.Jobs.Selected);
        }

      }
      // The format string takes the count as its only placeholder.
      Application.MessageBox(string.Format(Resources.DocPlugInCreateIsRunIntersectMessage, sisCount), Resources.DocPlugInCreateIsRunIntersectMessageTitle);
    }
  }
}
