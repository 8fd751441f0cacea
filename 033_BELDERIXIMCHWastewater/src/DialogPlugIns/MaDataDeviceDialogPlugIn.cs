/*
 * Adds device-path handling to a feature dialog: a form button and a maintenance menu entry pick a
 * root folder and store a device directory on features, and a second button opens the directory
 * saved in the current feature's DEVICE_PATH attribute. The root folder is chosen once through
 * DeviceAndFilesHandler before MultiExecutionHelper walks the features, so every feature in one
 * run receives the same root. Load assigns the logger and both buttons through the
 * InitializeButton extension, which also attaches their click handlers.
 */
using System;
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Wastewater.Extensions;
using BELDERIX.IM.CH.Wastewater.Functions;
using BELDERIX.IM.CH.Wastewater.Properties;
using log4net;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns;

public sealed class MaDataDeviceDialogPlugIn : DialogPlugIn
{
    
    #region private declarations

    ILog logger;

    const string btnSelectDevicePathName = "$API" + "SELECT" + "DEVICEPATH";
        
    Button btnSelectDevicePath;

    const string btnOpenDevicePathName = "$API" + "OPEN" + "DEVICEPATH";
        
    Button btnOpenDevicePath;
    
    /// <summary>
    /// Passed to DeviceAndFilesHandler, while the log4net logger goes only to
    /// MultiExecutionSettings.
    /// </summary>
    ILogger dummyLogger = new TraceLogger();

    #endregion

    #region menu declarations
        
    //Define public variables to new menus
    public MenuItem mnuMaintenanceRoot = new();
    public MenuItem mnuSelectDevicePath = new();

    #endregion

    #region constructor
        
    public MaDataDeviceDialogPlugIn()
    {
        // register events
        Load += DialogPlugIn_Load;
        InitMenu += DialogPlugIn_InitMenu;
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
        
    #region event procedures

    private void DialogPlugIn_Load(object sender, EventArgs e)
    {
        //Write your general initialization code here
        logger = LogManager.GetLogger(GetType());
        // InitializeButton is an extension called on the still-unset field; its return value
        // becomes the field, carrying the given icon and click handler.
        btnSelectDevicePath = btnSelectDevicePath.InitializeButton(Dialog, btnSelectDevicePathName, Autodesk.Map.IM.ImageResources.Desktop.Icons.Open16.ToBitmap(),BtnSelectDevicePath_Click);
        btnOpenDevicePath = btnOpenDevicePath.InitializeButton(Dialog, btnOpenDevicePathName, Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.FolderOpen, true, false),BtnOpenDevicePath_Click);
    }

    private void DialogPlugIn_InitMenu(object sender, MenuEventArgs e)
    {
        // Added on every menu build with no user check, unlike the admin items of the
        // damage-section dialog.
        e.Menu.MenuItems.Add(mnuMaintenanceRoot, Resources.DlgMenuMaintenanceFunctions);
        mnuMaintenanceRoot.MenuItems.Add(mnuSelectDevicePath, Resources.DlgMaDeviceMenuSelectAndSetDevicePath);
        mnuSelectDevicePath.Click += MnuSelectDevicePath_Click;
    }

    private void DialogPlugIn_ModeChanging(object sender, EventArgs e)
    {
        if (Dialog.Mode == DialogMode.Update)
        {
            mnuSelectDevicePath.Enabled = true;
        }
        else
        {
            mnuSelectDevicePath.Enabled = false;
        }
    }

    private void BtnSelectDevicePath_Click(object sender, EventArgs e)
    {
        // The button acts only on an available record outside Copy mode and limits the run to the
        // current record.
        if (Dialog.Record.Available && Dialog.Mode != DialogMode.Copy)
        {
            SelectAndSetDevicePath(true);
        }
    }

    private void BtnOpenDevicePath_Click(object sender, EventArgs e)
    {
        if (Dialog.Record.Available && Dialog.Mode != DialogMode.Copy)
        {
            // Each guard returns silently: no FID, no feature, or a null DEVICE_PATH leaves
            // nothing to open.
            if (Dialog.Record.Fids.Length < 1)
            {
                return;
            }
            Feature feature = Dialog.FeatureClass.GetFeature(Dialog.Record.Fid());
            if (feature == null)
            {
                return;
            }
            if (feature.Attributes["DEVICE_PATH"].IsDBNull)
            {
                return;
            }
            DeviceAndFilesHandler.OpenDirectory(feature.Attributes["DEVICE_PATH"].ValueString);
            // Refresh and Activate bring the dialog back after the directory has been opened.
            Dialog.Refresh();
            Dialog.Activate();
        }
    }

    private void MnuSelectDevicePath_Click(object sender, MenuItemClickEventArgs e)
    {
        // Menu run: not limited to the current record and without the Available/Copy check the
        // button makes; the dialog is refreshed afterwards so saved paths show.
        SelectAndSetDevicePath(false);
        Dialog.Refresh();
        Dialog.Activate();
    }
    
    private void SelectAndSetDevicePath(bool singleExecute)
    {
        DeviceAndFilesHandler deviceAndFileHandler = new DeviceAndFilesHandler(dummyLogger, Document.Connection);
        // A null or empty result ends the method before any multi-execution starts, so no feature
        // is changed.
        string rootFolder = deviceAndFileHandler.ChooseDeviceRootDirectory();
        if (string.IsNullOrEmpty(rootFolder))
        {
            return;
        }
        MultiExecutionSettings multiExecutionSettings = new(this.Dialog, this.logger, Resources.MaDataDeviceDialogPluginSelectAndSetPathDialogTitle, Resources.MaDataDeviceDialogPluginSelectAndSetPathProgressbarText, "WW_MA_IN_DATA_DEVICE", Resources.genModulName, (feature, multiExecutionHandler, i19RelationSettings)  =>
        {
            // Called once per feature with the same rootFolder; the result wraps the feature as
            // both members.
            deviceAndFileHandler.SetAndSaveDeviceDirectory(feature, rootFolder); 
            return new MultiExecutionResult(feature, feature);
        }) {ExecuteCurrentRecordOnly = singleExecute};
        MultiExecutionHelper.Execute(multiExecutionSettings);
    }

    #endregion
}
