/*
 * Offers a maintenance menu entry that opens a modal clean-up dialog for the feature shown in the
 * current dialog record. The entry is enabled only in Update mode, tracked through the ModeChanged
 * event, and Load supplies the logger that the click handler and the clean-up dialog use.
 */
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Config;
using BELDERIX.API.Core.Products;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Wastewater.ImportCleanUp.UI;
using BELDERIX.IM.CH.Wastewater.Properties;
using log4net;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns;

public class MaImportDialogPlugIn : DialogPlugIn
{

    #region private declarations

    private ILog logger;

    private bool isMapConnect;

    #endregion

    #region menu declarations

    //Define public variables to new menus
    public MenuItem mnuMaintenanceRoot = new();
    public MenuItem mnuUserKekImportClean = new();

    #endregion

    #region "Constructor"
        
    /// <summary>
    /// Registers Load, InitMenu and ModeChanged; ModeChanged keeps the menu entry's enabled state
    /// in step with the dialog mode.
    /// </summary>
    public MaImportDialogPlugIn()
    {
        if (ProductInfo.CurrentlyRunning == Product.Map) { isMapConnect = true; }
            
        //Register Events
        Load += DialogPlugIn_Load;
        InitMenu += DialogPlugIn_InitMenu;
        ModeChanged += DialogPlugIn_ModeChanging;
    }

    #endregion
        
    #region license
        
    /// <summary>
    /// Same license lookup as the other dialog plug-ins: product name from the assembly attribute,
    /// title from ProductManager, then activation for this module.
    /// </summary>
    public sealed override bool LicenseAvailable()
    {
        Assembly pluginAssembly = GetType().Assembly;
        string productName = pluginAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
        string productNameValue = ProductManager.GetInstance().GetProductByName(productName)?.Title;
        return LicenseManager.GetInstance().ActivateLicenseV4(pluginAssembly, productNameValue, Resources.genModulName, false, false);
    }
        
    #endregion
        
    #region eventhandler
        
    /// <summary>
    /// Assigns the logger that the menu click handler and the clean-up dialog depend on.
    /// </summary>
    private void DialogPlugIn_Load(object sender, EventArgs e)
    {
        // Write your general initialization code here
        logger = LogManager.GetLogger(GetType());
    }

    private void DialogPlugIn_InitMenu(object sender, MenuEventArgs e)
    {
        e.Menu.MenuItems.Add(mnuMaintenanceRoot, Resources.DlgMenuMaintenanceFunctions);
        mnuMaintenanceRoot.MenuItems.Add(mnuUserKekImportClean, Resources.DlgMaImportMenuKekImportClean);
        mnuUserKekImportClean.Click += MnuUserKekImportClean_Click;
    }

    private void DialogPlugIn_ModeChanging(object sender, EventArgs e)
    {
        // Enabled only while editing; every other mode, Copy included, disables the entry.
        if (Dialog.Mode == DialogMode.Update)
        {
            mnuUserKekImportClean.Enabled = true;
        }
        else
        {
            mnuUserKekImportClean.Enabled = false;
        }
    }

    private void MnuUserKekImportClean_Click(object sender, MenuItemClickEventArgs e)
    {
        // The click does nothing without an available record or in Copy mode.
        if (Dialog.Record.Available && Dialog.Mode != DialogMode.Copy)
        {
            var fid = Dialog.Record.Fid();
            Feature feature = Dialog.FeatureClass.GetFeature(fid);
            // A missing feature for the FID is logged at debug level and reported with a warning
            // box, and the clean-up dialog is not opened.
            if (feature == null)
            {
                logger.Debug("Call Menu without Feature - Feature is required....");
                Application.MessageBox(Resources.genMsgNoRecordAvailable, Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            // ShowDialog blocks until the clean-up dialog closes; it receives the document
            // connection, the feature and this plug-in's logger.
            new CleanUpDialog(Document.Connection, feature, logger).ShowDialog();
        }
    }
    #endregion

}
