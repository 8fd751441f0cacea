using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Licensing;
using BELDERIX.LM.BE.Kantonskit.Properties;
using log4net;
using System;
using System.Reflection;

namespace BELDERIX.LM.BE.Kantonskit.DocumentPlugins
{
  public class DocPlugInJobForm : Autodesk.Map.IM.Forms.DocumentPlugIn
  {
    /// <summary>
    /// One instance is reused for every menu init.
    /// </summary>
    MenuItem jItem = new MenuItem(); //my job menu item

    public DocPlugInJobForm()
    {
      this.Load += new EventHandler(DocPlugInJobFormLoad);
    }

    /// <summary>
    /// If the document is loaded then licence will be activated.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DocPlugInJobFormLoad(object sender, EventArgs e)
    {

      // In MapPublish the licence is never activated; the load handler returns at once.
      if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.MapPublish)
        return;

      // Licence errors are only written to the log, not shown to the user.
      var documentPluginLicenseVerifer = new LicenseManager(Resources.genModulName, delegate (LicenseMessage licenseError)
      {
        var LOG = LogManager.GetLogger(this.GetType());
        LOG.Error(licenseError.ToString());
      });
      // Validation is run against this plug-in's own assembly.
      documentPluginLicenseVerifer.ActivateAndValidateV3(this.GetType().Assembly);
    }

    ///<summary>
    /// Enable LicenseManager for a document plugin.
    /// This method always returns true.
    ///</summary>
    public override Boolean LicenseAvailable()
    {
      return true;
    }

    public override void OnInitMenus(object sender, MenusEventArgs e)
    {
      base.OnInitMenus(sender, e);
      e.Menus[DocumentContextMenuType.TOCContext].MenuItems.Add(jItem, Resources.DocPlugInJobFormMenuTitle);
      // The handler is removed before it is attached, so if menus are initialised more than once,
      // each click runs the handler once.
      jItem.Click -= new MenuItemClickEventHandler(jItem_Click);
      jItem.Click += new MenuItemClickEventHandler(jItem_Click);
    }

    //my job menu item click event
    private void jItem_Click(object sender, MenuItemClickEventArgs e)
    {
      // Assumes a job is selected; the ID decides which dialog mode is used below.
      long jobID = this.Document.Connection.Jobs.Selected.ID;

      // Open this dialog in the default mode for jobs1+2 as 'Insert' and afterwards in 'Change'
      if (jobID == 1 || jobID == 2)
        this.Document.OpenDialog("TB_JOB", null); // the job dialog in default mode is normally 'Insert'
      else
        this.Document.OpenDialog("TB_JOB", "ID=" + jobID.ToString()); // open with 'Change' filter
    }
  }
}
