/*
 * Adds damage-section geometry creation to a feature dialog. A form button works on the current
 * record and asks before overwriting existing geometry. Two admin menu entries, shown only to the
 * system user, run over the dialog's records and either keep or replace existing geometry. All
 * three paths go through CreateDamageSectionGeom, which passes a per-feature callback to
 * MultiExecutionHelper and lets DamageSectionPointHelper build each point. Load assigns the logger
 * the other handlers use and records whether the optional button exists, and record checking
 * refreshes the device-file tree view from the feature's ILI2_OID.
 */
using System;
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Wastewater.Functions;
using BELDERIX.IM.CH.Wastewater.Logging;
using BELDERIX.IM.CH.Wastewater.Properties;
using log4net;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns;

public class MaDamageSectionDialogPlugIn : DialogPlugIn
{
    
    #region private declarations

    ILog logger;

    /// <summary>
    /// Set in Load only when the form carries the button; every later access to
    /// btnCreateDamageSectionGeom is guarded by it, since the field stays null otherwise.
    /// </summary>
    bool isExistsBtnCreateDamageSectionGeom;

    /// <summary>
    /// Name under which the form's control collection is searched; the button is optional, so a
    /// form without it simply gets no button behaviour.
    /// </summary>
    const string btnCreateDamageSectionGeomName = "$API" + "BTNC" + "REATE" + "GEOM";
        
    Button btnCreateDamageSectionGeom;
        
    #endregion

    #region menu declarations
        
    //Define public variables to new menus
    public MenuItem mnuAdminRoot = new();
    /// <summary>
    /// Both admin items hang under mnuAdminRoot and are added only for the system user; the first
    /// leaves existing geometry in place, the second replaces it.
    /// </summary>
    public MenuItem mnuAdminCreateDamageSectionGeoms = new();
    public MenuItem mnuAdminCreateDamageSectionGeomsOverrideExisting = new();
        
    #endregion

    #region constructor
        
    /// <summary>
    /// The logger used by the catch in RecordChecking and by the multi-execution settings is
    /// assigned in Load, not here.
    /// </summary>
    public MaDamageSectionDialogPlugIn()
    {
        // register events
        Load += MaDamageSectionDialogPlugIn_Load;
        InitMenu += DialogPlugIn_InitMenu;
        RecordChecking += DialogPlugIn_RecordChecking;
        ModeChanged += DialogPlugIn_ModeChanging;
    }

    #endregion

    #region license
    /// <summary>
    /// Reads the product name from the assembly's AssemblyProductAttribute, which the assembly must
    /// carry, resolves its title through ProductManager (null when no product matches) and asks
    /// LicenseManager to activate a license for this module with both trailing flags false.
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

    private void MaDamageSectionDialogPlugIn_Load(object sender, EventArgs e)
    {
        logger = LogManager.GetLogger(GetType());
        if (CheckIsControlOnForm(btnCreateDamageSectionGeomName))
        {
            isExistsBtnCreateDamageSectionGeom = true;
            // The control found under the name is cast to Button; the null-forgiving access below
            // assumes that control really is a button.
            btnCreateDamageSectionGeom = Dialog.Controls.ApiItem(btnCreateDamageSectionGeomName) as Button;
            btnCreateDamageSectionGeom!.Text = Resources.DlgDaCreateDamageGeomBtnCaption;
            btnCreateDamageSectionGeom.ToolTipText =
                Resources.DlgDaSeCreateDamageSectionGeomBtnToolTip;
            btnCreateDamageSectionGeom.Click += BtnCreateDamageSectionGeom_Click;
        }
    }
    
    private void DialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e) 
    {
        if (Dialog.Record.Available && Dialog.Mode != DialogMode.Copy)
        {
            if (Dialog.Record.Available && Dialog.Mode != DialogMode.Copy)
            {
                try
                {
                    // Reloads the feature by FID and feeds its ILI2_OID to the tree view; a
                    // missing feature or a null OID leaves the tree untouched.
                    var fid = Dialog.Record.Fid();
                    Feature feature = Dialog.FeatureClass.GetFeature(fid);
                    if (feature != null && !feature.Attributes["ILI2_OID"].IsDBNull)
                    {
                        DeviceFileTreeviewHelper.InitializeTreeview(Dialog, feature.Attributes["ILI2_OID"].ValueString); 
                    }
                }
                catch
                {
                    // Any failure while loading the feature or filling the tree is logged with the
                    // table name and swallowed, so the exception does not leave the
                    // record-checking handler.
                    logger.ErrorFormat(Resources.norlavan00100msg, "WW_MA_IN_DA_SECTION");
                }
            }
        }
    }

    private void DialogPlugIn_InitMenu(object sender, MenuEventArgs e)
    {
        // Admin entries appear only for the system user; for anyone else the menu is unchanged and
        // the two click handlers are never attached.
        if (Application.Connection.IsTopobaseSystemUser)
        {
            e.Menu.MenuItems.Add(mnuAdminRoot, Resources.DlgMenuAdminFunctions);
            mnuAdminRoot.MenuItems.Add(mnuAdminCreateDamageSectionGeoms, Resources.DlgDaSeMenuAdminCreateDamageSectionGeom);
            mnuAdminRoot.MenuItems.Add(mnuAdminCreateDamageSectionGeomsOverrideExisting, Resources.DlgDaSeMenuAdminCreateDamageSectionGeomOverrideExisting);
            mnuAdminCreateDamageSectionGeoms.Click += MnuAdminCreateDamageSectionGeoms_Click;
            mnuAdminCreateDamageSectionGeomsOverrideExisting.Click += mnuAdminCreateDamageSectionGeomsOverrideExisting_Click;
        }
    }

    private void DialogPlugIn_ModeChanging(object sender, EventArgs e)
    {
        // The button is usable only in Update mode; the flag checks skip forms that have no such
        // button.
        if (Dialog.Mode == DialogMode.Update)
        {
            if (isExistsBtnCreateDamageSectionGeom)
            {
                btnCreateDamageSectionGeom.Enabled = true;
            }
        }
        else
        {
            if (isExistsBtnCreateDamageSectionGeom)
            {
                btnCreateDamageSectionGeom.Enabled = false;   
            }
        }
    }

    private void BtnCreateDamageSectionGeom_Click(object sender, EventArgs e)
    {
        // Form button: current record only, and the helper asks before overwriting geometry that
        // already exists.
        CreateDamageSectionGeom(sender, e, DamageGeometries.Overwrite.Ask, true);
    }

    private void MnuAdminCreateDamageSectionGeoms_Click(object sender, MenuItemClickEventArgs e)
    {
        // Admin menu: runs over the multi-execution set and keeps geometry that already exists.
        CreateDamageSectionGeom(sender, e, DamageGeometries.Overwrite.Never, false);
    }
    
    private void mnuAdminCreateDamageSectionGeomsOverrideExisting_Click(object sender, MenuItemClickEventArgs e)
    {
        // Admin menu: runs over the multi-execution set and replaces existing geometry.
        CreateDamageSectionGeom(sender, e, DamageGeometries.Overwrite.Always, false);
    }

    private void CreateDamageSectionGeom(object sender, EventArgs e, DamageGeometries.Overwrite overwrite, bool singleExecute)
    {
        // One helper instance is shared by every feature the callback visits.
        DamageSectionPointHelper helper = new DamageSectionPointHelper(new LogWrapper(logger), Dialog.Connection);
        // Captured by the callback and overwritten per feature, so after Execute it holds the
        // outcome of the last feature processed; it is read only for single-record runs.
        bool singleResultSuccess = false;
        MultiExecutionSettings multiExecutionSettings = new(this.Dialog, this.logger, Resources.DlgDaSeCreateDamageSectionPointDialogTitle, Resources.DlgDaSeCreateDamageSectionPoint, "WW_MA_IN_DA_SECTION", Resources.genModulName, (feature, multiExecutionHandler, i19RelationSettings)  =>
        {
            // Both a false return and an exception add the feature's FID as an error on the
            // handler, so one failing feature does not stop the run; exceptions also have their
            // message logged.
            try
            {
                singleResultSuccess = helper.CreateDamageSectionPoint(feature, overwrite); 
                if (!singleResultSuccess)
                {
                    multiExecutionHandler.AddError(string.Format(Resources.DamagePointCouldNotCreateGeometry, feature.FID));
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                multiExecutionHandler.AddError(string.Format(Resources.DamagePointCouldNotCreateGeometry, feature.FID));
            }
            // The feature is returned as both members of the result whether or not creation
            // succeeded.
            return new MultiExecutionResult(feature, feature);
        }) {ExecuteCurrentRecordOnly = singleExecute, ShowMessage = true};
        MultiExecutionHelper.Execute(multiExecutionSettings);
        // Single-record runs also show a short error box; e.g. the button in Ask mode with the
        // helper returning false leaves singleResultSuccess false and triggers it.
        if (singleExecute && !singleResultSuccess)
        {
            Dialog.ApplicationObject.MessageBox(Resources.DamagePointCouldNotCreateGeometryShort, Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
        }
    }
    
    #endregion

    #region private methods

    /// <summary>
    /// Returns whether the dialog's control collection holds a control with the given name.
    /// </summary>
    private bool CheckIsControlOnForm(string labelName)
    {
        if (!Dialog.Controls.Contains(labelName))
        {
            return false;
        }
        return true;
    }
    
    #endregion
}
