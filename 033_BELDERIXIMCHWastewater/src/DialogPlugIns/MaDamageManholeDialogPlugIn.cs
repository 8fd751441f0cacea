/*
 * Extends the manhole damage form with damage point geometry creation. A form button runs it for
 * the current record and an admin menu item for the selected records. Each record check also fills
 * a device-file tree view. The button path asks before overwriting existing geometry and shows a
 * message box when the run fails; the admin path never overwrites and relies on the
 * multi-execution helper's collected errors. Load wires the button only when its control is on the
 * form, and the admin menu appears only for the system user.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Wastewater.Functions;
using BELDERIX.IM.CH.Wastewater.Logging;
using static BELDERIX.IM.CH.Wastewater.Functions.DamageGeometries;
using Button = Autodesk.Map.IM.Forms.Button;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;


namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
  public class MaDamageManholeDialogPlugIn : DialogPlugIn
  {
    /// <summary>
    /// Assigned in Load; the catch in RecordChecking and the geometry callback both log through it.
    /// </summary>
    private ILog logger;

    // Buttons
    private bool isExistsBtnCreateDamageSectionGeom;

    /// <summary>
    /// Form control name looked up in Load; the existence flag above stays false when the form
    /// lacks it.
    /// </summary>
    private const string btnCreateDamageSectionGeomName = "$APIBTNCREATEGEOM";
    private Button btnCreateDamageSectionGeom;

    /// <summary>
    /// Created with the plugin and added to the form menu in InitMenu only when the connection user
    /// is the system user.
    /// </summary>
    public MenuItem mnuAdminRoot = new MenuItem();
    public MenuItem mnuAdminCreateDamageSectionGeoms = new MenuItem();

    public MaDamageManholeDialogPlugIn()
    {
      Load += new EventHandler(DialogPlugIn_Load);
      InitMenu += new MenuEventHandler(DialogPlugIn_InitMenu);
      ModeChanged += new EventHandler(DialogPlugIn_ModeChanging);
      RecordChecking += new RecordCheckingEventHandler(DialogPlugIn_RecordChecking);
    }

    /// <summary>
    /// Maps the assembly's product attribute to a product title and returns the license manager's
    /// activation result for this module, passing null along when the attribute or product is
    /// missing.
    /// </summary>
    public sealed override bool LicenseAvailable()
    {
      Assembly cabAssembly = GetType().Assembly;

      string product = cabAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault()?.Product;

      string productName = ProductManager.GetInstance().GetProductByName(product)?.Title;

      bool result = LicenseManager.GetInstance().ActivateLicenseV4
      (
        cabAssembly,
        productName,
        Properties.Resources.genModulName,
        false,
        false
      );

      return result;
    }

    private void DialogPlugIn_Load(object sender, EventArgs e)
    {
      logger = LogManager.GetLogger(GetType());

      // check if button is there, buttons are not removed by removing field on form
      if (CheckIsControlOnForm(btnCreateDamageSectionGeomName))
      {
        // The button field is assigned only on this branch, so it stays null when the control is
        // absent.
        isExistsBtnCreateDamageSectionGeom = true;

        // Cast with as, so a control of another type would leave the field null.
        btnCreateDamageSectionGeom = Dialog.Controls.ApiItem(btnCreateDamageSectionGeomName) as Button;
        btnCreateDamageSectionGeom.Text = Properties.Resources.DlgDaCreateDamageGeomBtnCaption;
        btnCreateDamageSectionGeom.ToolTipText = Properties.Resources.DlgDaMaCreateDamageManholeGeomBtnToolTip;
        // The button runs the current-record path with overwrite set to Ask.
        btnCreateDamageSectionGeom.Click += BtnCreateDamageManholeGeom_Click;
      }
    }

    private void DialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
    {
      // The tree view is refreshed only for an available record outside delete mode.
      if (Dialog.Record.Available == true && Dialog.Mode != Autodesk.Map.IM.Forms.DialogMode.Delete)
      {
        try
        {
          // store id of manhole at the start
          long id = Dialog.Record.Fid();

          // restore feature to be sure its there
          var feature = Dialog.FeatureClass.GetFeature(id);

          // The tree view is filled only when the feature can be loaded and its ILI2_OID is not
          // null, with that value's string as the key.
          if (feature is not null && feature.Attributes["ILI2_OID"].IsDBNull == false )
          {
            DeviceFileTreeviewHelper.InitializeTreeview(Dialog, feature.Attributes["ILI2_OID"].ValueString); 
          }
        }
        catch
        {
          // Any exception is logged with the table name and swallowed, so the record check itself
          // goes on.
          logger.ErrorFormat(Properties.Resources.norlavan00100msg, "WW_MA_IN_DA_MANHOLE");
        }
      }
    }

    private void DialogPlugIn_InitMenu(object sender, MenuEventArgs e)
    {
      // Only the system user gets the admin menu and its bulk geometry command.
      if (Application.Connection.IsTopobaseSystemUser == true)
      {
        e.Menu.MenuItems.Add(mnuAdminRoot, Properties.Resources.DlgMenuAdminFunctions);
        mnuAdminRoot.MenuItems.Add(mnuAdminCreateDamageSectionGeoms, Properties.Resources.DlgDaMaMenuAdminCreateDamageManholeGeom);
        mnuAdminCreateDamageSectionGeoms.Click += MnuAdminCreateDamageManholeGeoms_Click;
      }
    }
    private void DialogPlugIn_ModeChanging(object sender, EventArgs e)
    {
      var objectMode = Dialog.Mode;
    }

    private void BtnCreateDamageManholeGeom_Click(object sender, EventArgs e)
    {
      // Button path: asks before overwriting and runs on the current record only.
      CreateDamageManholeGeom(sender, e, Overwrite.Ask, true);
    }

    private void MnuAdminCreateDamageManholeGeoms_Click(object sender, MenuItemClickEventArgs e)
    {
      // Admin path: never overwrites existing geometry, and ExecuteCurrentRecordOnly is off.
      CreateDamageManholeGeom(sender, e, Overwrite.Never, false);
    }

    private void CreateDamageManholeGeom(object sender, EventArgs e, Overwrite overwrite, bool singleExecute)
    {
      // One helper instance, built with the dialog's connection, is shared by every feature in the
      // run.
      var damageManholePointHelper = new DamageManholePointHelper(new LogWrapper(logger), Dialog.Connection);
      // The lambda captures this flag, so after the run it holds the result of the last feature
      // processed.
      bool singleResultSuccess = false;

      MultiExecutionHelper.Execute(new MultiExecutionSettings
        (Dialog
        , logger
        , Properties.Resources.DlgDaMaCreateDamageManholePointDialogTitle
        , Properties.Resources.DlgDaMaCreateDamageManholePoint
        , "WW_MA_IN_DA_MANHOLE"
        , Properties.Resources.genModulName
        , (feature, multiExecutionHandler, multiExecutionSettings) =>
      {
        try
        {
          // A false result adds an error naming the feature's FID to the handler.
          singleResultSuccess = damageManholePointHelper.CreateDamageManholePoint(feature, overwrite);

          if (singleResultSuccess == false)
          {
            multiExecutionHandler.AddError(
              string.Format(
                Properties.Resources.DamagePointCouldNotCreateGeometry
                , feature.FID
                )
              );
          }
        }
        catch(Exception ex)
        {
          // Exceptions are logged and turned into the same per-feature error, so they do not leave
          // the callback.
          logger.Error(ex.Message);

          multiExecutionHandler.AddError(
                string.Format(
                  Properties.Resources.DamagePointCouldNotCreateGeometry
                  , feature.FID
                  )
                );
        }

        // The same feature is returned as both input and output of the result.
        return new MultiExecutionResult(feature, feature);
      })
      {  ExecuteCurrentRecordOnly = singleExecute,
         ShowMessage = true
      });

      // On the button path a message box follows when the flag is false. The flag starts as false,
      // so the box also shows if the callback never ran.
      if (singleExecute == true && singleResultSuccess == false)
      {
        Dialog.ApplicationObject.MessageBox(Properties.Resources.DamagePointCouldNotCreateGeometryShort, Properties.Resources.genModulName, MessageBoxIcon.Error);
      }
    }

    private bool CheckIsControlOnForm(string labelName)
    {
      // True when the form's control collection contains a control with the given name.
      if (Dialog.Controls.Contains(labelName) == true)
      {
        return true;
      }

      return false;
    }
  }
}
