/*
 * Adds behaviour to the fitting form: coordinate and height label extensions bound to the WW_POINT
 * table, two buttons for the linked feature, a height-interpolation menu and designation checks.
 * The constructor wires Load, InitMenu and RecordChecking. Load creates the logger and the buttons
 * that RecordChecking later shows or hides, so it has to run first. Each record check warns when
 * the designation is empty or already used by another feature of the same class. The menu command
 * sends records through the multi-execution helper, which runs the height interpolation once per
 * feature.
 */
using System;
using System.Linq;
using System.Reflection;
using log4net;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Wastewater.Extensions;
using BELDERIX.IM.CH.Wastewater.Functions;
using BELDERIX.IM.CH.Wastewater.Controllers;


namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
  /// <summary>
  /// Fitting - Dialog plugin
  /// </summary>
  public class FittingDialogPlugIn : DialogPlugIn
  {
    /// <summary>
    /// Assigned in Load, so it is null until the form has loaded.
    /// </summary>
    private ILog logger;
    /// <summary>
    /// Set once in the constructor and true only when the host product is Map; in edit mode it
    /// decides whether the map-select button is shown.
    /// </summary>
    private bool isMapConnected = false;
    /// <summary>
    /// Control names handed to ButtonExtensions.InitializeButton in Load, which binds the matching
    /// form buttons to their image and click handler.
    /// </summary>
    private const string btnMapSelectFeatureName = "$WWMAPSELECTFEATURE";
    private Button btnMapSelectFeature;
    private const string btnShowFormFeatureName = "$WWSHOWFORMFEATURE";
    private Button btnShowFormFeature;

    /// <summary>
    /// Both extensions get this plugin, the point table WW_POINT and the link columns FID_ATTR and
    /// FID; Load calls InitControls on them and every record check calls ReloadLabel.
    /// </summary>
    private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

    private DialogPlugInHeightExtension dialogPlugInHeightExtension;

    /// <summary>
    /// Created with the plugin and attached to the form menu in InitMenu, the second as a child of
    /// the first.
    /// </summary>
    public MenuItem mnuCalculationFitting = new MenuItem();
    public MenuItem mnuItemInterpolateHeight = new MenuItem();


    /// <summary>
    /// Constructor
    /// </summary>
    public FittingDialogPlugIn()
    {
      if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Map)
      {
        isMapConnected = true;
      }

      dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "WW_POINT", "FID_ATTR", "FID");

      dialogPlugInHeightExtension = new DialogPlugInHeightExtension(this, "WW_POINT", "FID_ATTR", "FID");

      Load += new EventHandler(FittingDialogPlugIn_Load);
      InitMenu += FittingDialogPlugIn_InitMenu;
      RecordChecking += new RecordCheckingEventHandler(FittingDialogPlugIn_RecordChecking);
    }


    /// <summary>
    /// Reads the assembly's product attribute, maps it to a product title and asks the license
    /// manager to activate that title for this module. The null-conditional steps pass null onward
    /// instead of throwing when the attribute or product is missing, and the activation result is
    /// returned as is.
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

      return (result);
    }



    private void FittingDialogPlugIn_Load(object sender, EventArgs e)
    {
      // The logger is created here rather than in the constructor, which is why the catch block in
      // RecordChecking depends on Load having run.
      logger = LogManager.GetLogger(GetType());
      dialogPlugInCoordinatesExtension.InitControls();
      dialogPlugInHeightExtension.InitControls();
      
      // Init map select feature button
      btnMapSelectFeature = ButtonExtensions.InitializeButton(btnMapSelectFeature, Dialog, btnMapSelectFeatureName, TiffFactory.GetImage(TiffNames.ImportExportExternalDataSource, true), BtnMapSelectFeature_Click);

      // Init form open feature button
      btnShowFormFeature = ButtonExtensions.InitializeButton(btnShowFormFeature, Dialog, btnShowFormFeatureName, TiffFactory.GetImage(TiffNames.FlowStepEmptyData, true), btnShowFormFeature_Click);
    }

    private void FittingDialogPlugIn_InitMenu(object sender, MenuEventArgs e)
    {
      // Builds a two-level menu: the calculation entry on the form menu and the interpolate-height
      // entry beneath it.
      e.Menu.MenuItems.Add(mnuCalculationFitting, Properties.Resources.DlgFittingMainCalculationMenuTitle);
      mnuCalculationFitting.MenuItems.Add(mnuItemInterpolateHeight, Properties.Resources.DlgFittingInterpolateHeightMenuTitle);
      mnuItemInterpolateHeight.Click += MnuItemInterpolateHeigth_Click;
    }

    private void FittingDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
    {
      // Labels are reloaded on every check, before the record and mode tests, so they also refresh
      // for delete mode or when no record is available.
      dialogPlugInCoordinatesExtension.ReloadLabel();
      dialogPlugInHeightExtension.ReloadLabel();

      // The designation checks run only for an available record outside delete mode.
      if (Dialog.Record.Available == true && Dialog.Mode != Autodesk.Map.IM.Forms.DialogMode.Delete)
      {
        try
        {
          var cDesignation = Dialog.Controls.Item("DESIGNATION");

          // If the form has no DESIGNATION control, both checks are skipped.
          if (cDesignation != null)
          {
            bool isDesignationEmpty = false;

            // check if tbDesignation is empty
            if (cDesignation.ColumnValue.Equals(DBNull.Value))
            {
              // This is a warning, not an error, and it is attached to the designation control
              // itself.
              e.AddWarning(cDesignation, Properties.Resources.genDesignationIsEmptyWarning);

              isDesignationEmpty = true;
            }

            // check if designation already exists
            if (isDesignationEmpty == false)
            {
              // Selects other features with the same designation by leaving out the current FID.
              // Single quotes are doubled to keep the literal intact. For example, designation A'1
              // on FID 40 gives DESIGNATION = 'A''1' and FID <> 40.
              string sqlCaseAndIdExcluded = "DESIGNATION = " + "'" + cDesignation.ColumnValue?.ToString()?.Replace("'", "''") + "'" + " and " + "FID <> " + Dialog.Record.Fid();

              var anyDesignationoExists = Dialog.FeatureClass.GetFeatures(sqlCaseAndIdExcluded);

              // Any match other than the current record counts as a duplicate.
              if (anyDesignationoExists.Count > 0)
              {
                e.AddWarning(cDesignation, Properties.Resources.genDesignationAlreadyExistsWarning);

                isDesignationEmpty = true;
              }
            }
          }
        }
        catch
        {
          // Any exception in the checks is logged with the class name and then swallowed, so the
          // record check still reaches the button logic below.
          logger.ErrorFormat(Properties.Resources.norlavan00100msg, "WW_PO_FI_FITTING");

          // ignored
        }
      }

      // Both buttons are visible only in edit mode, and the map-select button also needs the Map
      // host.
      if (Dialog.Mode == Autodesk.Map.IM.Forms.DialogMode.Edit)
      {
        btnMapSelectFeature.ChangeButtonVisibility(isMapConnected);
        btnShowFormFeature.ChangeButtonVisibility(true);
      }
      else
      {
        btnMapSelectFeature.ChangeButtonVisibility(false);
        btnShowFormFeature.ChangeButtonVisibility(false);
      }
    }

    private void MnuItemInterpolateHeigth_Click(object sender, MenuItemClickEventArgs e)
    {
      // Does nothing when no records are selected.
      if (Dialog.Record.Count == 0)
      {
        return;
      }

      // Passing false turns ExecuteCurrentRecordOnly off for the menu command.
      InterpolateHeigth( sender, e, false);
    }

    private void InterpolateHeigth( object sender, EventArgs e, bool singleExecute)
    {

      // The helper supplies each feature together with its handler. The callback runs the fitting
      // height interpolation on the dialog's connection and returns the same feature as both input
      // and output of the result.
      MultiExecutionHelper.Execute(new MultiExecutionSettings(Dialog, logger, Properties.Resources.FittingDialogPluginInterpolateHeightDialogTitle, Properties.Resources.FittingDialogPluginInterpolateHeightProgressbarText, "WW_PO_FI_FITTING", Properties.Resources.genModulName, (feature, multiExecutionHandler, multiExecutionSettings) =>
      {

        FittingCalculationHelpers.InterpolateHeightCallFromFitting(feature, Dialog.Connection, multiExecutionHandler, logger);

        return new MultiExecutionResult(feature, feature);
      })
      {
        ExecuteCurrentRecordOnly = singleExecute,
      });
    }

    private void BtnMapSelectFeature_Click(object sender, EventArgs e)
    {
      // Needs at least one FID, because the current record's feature is loaded next.
      if (Dialog.Record.Fids.Length < 1)
      {
        return;
      }

      // The map interaction starts from the current feature and uses FID_FEATURE as its column.
      var formularMapSelectInteractions = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
      formularMapSelectInteractions.MapChooseWastewaterSiteWithSection("FID_FEATURE");

      // Refresh shows the values the map choice may have changed, and Activate brings the dialog
      // back to the front.
      Dialog.Refresh();
      Dialog.Activate();
    }

    private void btnShowFormFeature_Click(object sender, EventArgs e)
    {
      // Opens a form for the current record's FID, using the FID_FEATURE column to find the linked
      // object.
      var formularShowFormInteractions = new FormularShowFormInteractions(Application, logger);
      formularShowFormInteractions.OpenForm(Dialog.FeatureClass.Name, Dialog.Record.Fid(), "FID_FEATURE");
    }

  }
}
