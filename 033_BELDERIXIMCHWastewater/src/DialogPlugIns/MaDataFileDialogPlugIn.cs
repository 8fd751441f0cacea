/*
 * Adds file-path handling to a feature dialog: a form button and a maintenance menu entry let
 * DeviceAndFilesHandler set and save a file path on features, and a second button opens the file
 * named by the current feature's RELATIVE_PATH attribute. Both creation paths go through
 * CreateAndSetFilePath, which acts only on an available record outside Copy mode and differs only
 * in whether MultiExecutionHelper is limited to the current record. Load assigns the logger and
 * wires both buttons through the InitializeButton extension.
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

public sealed class MaDataFileDialogPlugIn : DialogPlugIn
{
    
    #region private declarations

    ILog logger;

    const string btnCreateFilePathName = "$API" + "CREATE" + "FILEPATH";
        
    Button btnCreateFilePath;

    const string btnOpenFilePathName = "$API" + "OPEN" + "FILEPATH";
        
    Button btnOpenFilePath;
    
    /// <summary>
    /// Trace logger for DeviceAndFilesHandler; the log4net logger is used only for the
    /// multi-execution settings.
    /// </summary>
    ILogger dummyLogger = new TraceLogger();

    #endregion

    #region menu declarations
        
    //Define public variables to new menus
    public MenuItem mnuMaintenanceRoot = new();
    public MenuItem mnuCreateFilePath = new();

    #endregion

    #region constructor
        
    public MaDataFileDialogPlugIn()
    {
        // register events
        Load += DialogPlugIn_Load;
        InitMenu += DialogPlugIn_InitMenu;
    }

    #endregion

    #region license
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
        // The extension's return value replaces the unset field and carries the icon and click
        // handler.
        btnCreateFilePath = btnCreateFilePath.InitializeButton(Dialog, btnCreateFilePathName, Autodesk.Map.IM.ImageResources.Desktop.Icons.Open16.ToBitmap(),BtnCreateFilePath_Click);
        btnOpenFilePath = btnOpenFilePath.InitializeButton(Dialog, btnOpenFilePathName, Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.FolderOpen, true, false),BtnOpenFilePath_Click);
    }

    private void DialogPlugIn_InitMenu(object sender, MenuEventArgs e)
    {
        e.Menu.MenuItems.Add(mnuMaintenanceRoot, Resources.DlgMenuMaintenanceFunctions);
        // Menu items are added on each menu build with no user check.
        mnuMaintenanceRoot.MenuItems.Add(mnuCreateFilePath, Resources.DlgMaFileMenuKekCreateAndSetFilePath);
        mnuCreateFilePath.Click += MnuCreateFilePath_Click;
    }

    private void DialogPlugIn_ModeChanging(object sender, EventArgs e)
    {
        if (Dialog.Mode == DialogMode.Update)
        {
            mnuCreateFilePath.Enabled = true;
        }
        else
        {
            mnuCreateFilePath.Enabled = false;
        }
    }

    private void BtnCreateFilePath_Click(object sender, EventArgs e)
    {
        // Button: current record only.
        CreateAndSetFilePath(true);
    }

    private void BtnOpenFilePath_Click(object sender, EventArgs e)
    {
        // Silent returns when there is no FID, no feature, or a null RELATIVE_PATH; otherwise the
        // stored value is passed as is to OpenFile.
        if (Dialog.Record.Fids.Length < 1)
        {
            return;
        }
        Feature feature = Dialog.FeatureClass.GetFeature(Dialog.Record.Fid());
        if (feature == null)
        {
            return;
        }
        if (feature.Attributes["RELATIVE_PATH"].IsDBNull)
        {
            return;
        }
        DeviceAndFilesHandler.OpenFile(feature.Attributes["RELATIVE_PATH"].ValueString);
    }

    private void MnuCreateFilePath_Click(object sender, MenuItemClickEventArgs e)
    {
        // Menu: runs over the whole multi-execution set.
        CreateAndSetFilePath(false);
    }
    
    private void CreateAndSetFilePath(bool singleExecute)
    {
        // Guard shared by button and menu: nothing happens without an available record or in Copy
        // mode.
        if (Dialog.Record.Available && Dialog.Mode != DialogMode.Copy)
        {
            DeviceAndFilesHandler deviceAndFileHandler = new DeviceAndFilesHandler(dummyLogger, Document.Connection);
            MultiExecutionSettings multiExecutionSettings = new(this.Dialog, this.logger, Resources.MaDataDeviceDialogPluginSelectAndSetPathDialogTitle, Resources.MaDataDeviceDialogPluginSelectAndSetPathProgressbarText, "WW_MA_IN_DATA_FILE", Resources.genModulName, (feature, multiExecutionHandler, i19RelationSettings)  =>
            {
                // Unlike the device variant, no folder is chosen beforehand; the handler receives
                // only the feature.
                deviceAndFileHandler.SetAndSaveFilePath(feature); 
                return new MultiExecutionResult(feature, feature);
            }) {ExecuteCurrentRecordOnly = singleExecute};
            MultiExecutionHelper.Execute(multiExecutionSettings);
            // The dialog is refreshed after the run so saved paths show, then activated again.
            Dialog.Refresh();
            Dialog.Activate();
        }
    }

    #endregion
}
