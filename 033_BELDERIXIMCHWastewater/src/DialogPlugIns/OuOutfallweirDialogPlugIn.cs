/*
 * Adds behaviour to the outfall weir feature dialog: helper buttons, coordinate and height labels,
 * and a check of the DESIGNATION value. The constructor builds two label extensions and subscribes
 * to Load, ModeChanged and RecordChecking. Load creates the logger, starts both extensions and
 * sets up six buttons that the other handlers rely on. ModeChanged shows the buttons only in
 * Insert mode. RecordChecking refreshes the labels and warns on an empty or duplicate designation.
 * The map-select and show-form buttons pass the current record and one link column (FID_FEATURE,
 * FID_FEATURE_TO or FID_DISCHARGE) to interaction helpers.
 */
using log4net;
using System;
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Wastewater.Extensions;
using BELDERIX.IM.CH.Wastewater.Controllers;
using BELDERIX.IM.CH.Wastewater.Properties;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.DialogControls;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources.Tiff;
using Button = Autodesk.Map.IM.Forms.Button;
using Control = Autodesk.Map.IM.Forms.DialogControls.Control;
using Product = Autodesk.Map.IM.Config.Product;


namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    /// <summary>
    /// Button fields stay null until Load runs, so ModeChanged and the click handlers depend on
    /// Load having run first.
    /// </summary>
    public class OuOutfallweirDialogPlugIn : DialogPlugIn
    {
        #region Variables

        /// <summary>
        /// Assigned in Load, not in the constructor; the catch block in RecordChecking and every
        /// interaction helper use it, so they must run after Load.
        /// </summary>
        ILog logger;

        //Dialog
        private bool isMapConnected;

        // button section
        private const string btnMapSelectFeatureName = "$WWMAPSELECTFEATURE";
        /// <summary>
        /// Each button name constant is the control name passed to InitializeButton in Load; the
        /// button field holds whatever that call returns.
        /// </summary>
        private Button btnMapSelectFeature;

        /// <summary>
        /// The show-form buttons open the form of the linked record, while the map-select buttons
        /// pick the link on the map.
        /// </summary>
        private const string btnShowFormFeatureName = "$WWSHOWFORMFEATURE";
        private Button btnShowFormFeature;

        /// <summary>
        /// The "To" pair works like the first pair but targets the FID_FEATURE_TO column instead of
        /// FID_FEATURE.
        /// </summary>
        private const string btnMapSelectFeatureToName = "$WWMAPSELECTFEATURETO";
        private Button btnMapSelectFeatureTo;

        private const string btnShowFormFeatureToName = "$WWSHOWFORMFEATURETO";
        private Button btnShowFormFeatureTo;

        // discharge section
        private Button btnSelectDischarge;
        /// <summary>
        /// The discharge pair targets FID_DISCHARGE and uses a map interaction limited to
        /// discharges.
        /// </summary>
        private const string btnSelectDischargeName = "$WWMAPSELECTDISCHARGE";

        private Button btnShowFormDischarge;
        private const string btnShowFormDischargeName = "$WWSHOWFORMDISCHARGE";

        /// <summary>
        /// Built with the WW_POINT table and the FID_ATTR and FID column names; InitControls runs
        /// in Load and ReloadLabel in RecordChecking.
        /// </summary>
        DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        /// <summary>
        /// Takes the same table and column names as the coordinates extension and is driven at the
        /// same two points.
        /// </summary>
        DialogPlugInHeightExtension dialogPlugInHeightExtension;

        #endregion

        #region Constructors

        /// <summary>
        /// Only wires handlers and reads the running product; the dialog itself is first used in
        /// the Load handler.
        /// </summary>
        public OuOutfallweirDialogPlugIn()
        {
            dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "WW_POINT", "FID_ATTR", "FID");
            // Both extensions take this plug-in as their first argument.
            dialogPlugInHeightExtension = new DialogPlugInHeightExtension(this, "WW_POINT", "FID_ATTR", "FID");
            this.Load += OuOutfallweirDialogPlugIn_Load;
            this.ModeChanged += OuOutfallweirDialogPlugIn_ModeChanging;
            this.RecordChecking += OuOutfallweirDialogPlugIn_RecordChecking;
                       
            //check if map is connected
            if (ProductInfo.CurrentlyRunning == Product.Map)
            {
                // True only when the running product is Map; in Insert mode this decides whether
                // the three map-select buttons are shown.
                this.isMapConnected = true;
            }
        }

        #endregion

        #region License check

        /// <summary>
        /// Checks if a license for dialog customization API is available.
        /// </summary>
        /// <returns>True if license is available; otherwise, false.</returns>
        public sealed override bool LicenseAvailable()
        {
            //check license
            Assembly curAssembly = this.GetType().Assembly;
            //read information about product name
            string productName = (curAssembly.GetCustomAttributes<AssemblyProductAttribute>()).FirstOrDefault().Product;            
            // The null-conditional operator gives a null title when no product matches the
            // assembly's product name; that title goes to the activation call unchanged.
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            // The two trailing false arguments are fixed, so every dialog in this module activates
            // the license the same way.
            return LicenseManager.GetInstance().ActivateLicenseV4(curAssembly,
                productTitle, Resources.genModulName, false, false);
        }

        #endregion

        #region Form loading

        /// <summary>
        /// Order matters: the logger must exist before any handler that logs or hands it to a
        /// helper, and the extensions are set up before the buttons.
        /// </summary>
        private void OuOutfallweirDialogPlugIn_Load(System.Object sender, System.EventArgs e)
        {
            //Load logger
            logger = LogManager.GetLogger(GetType());

            // init Coordinates
            dialogPlugInCoordinatesExtension.InitControls();

            //init Height
            dialogPlugInHeightExtension.InitControls();

            //Init buttons and overwrite the click event
            this.btnMapSelectFeature = btnMapSelectFeature.InitializeButton(this.Dialog, btnMapSelectFeatureName, TiffFactory.GetImage(TiffNames.PlusSelected, true), new EventHandler(this.btnMapSelectFeature_Click));
            // InitializeButton is called on the field while it is still null, which
            // extension-method syntax allows; the returned button replaces the field. Map-select
            // buttons get the PlusSelected image and show-form buttons get the Formular image.
            this.btnShowFormFeature = btnShowFormFeature.InitializeButton(this.Dialog, btnShowFormFeatureName, TiffFactory.GetImage(TiffNames.Formular, true), new EventHandler(this.btnShowFormFeature_Click));

            // Same pattern as the first pair, with the FID_FEATURE_TO click handlers.
            this.btnMapSelectFeatureTo = btnMapSelectFeatureTo.InitializeButton(this.Dialog, btnMapSelectFeatureToName, TiffFactory.GetImage(TiffNames.PlusSelected, true), new EventHandler(this.btnMapSelectFeatureTo_Click));
            this.btnShowFormFeatureTo = btnShowFormFeatureTo.InitializeButton(this.Dialog, btnShowFormFeatureToName, TiffFactory.GetImage(TiffNames.Formular, true), new EventHandler(this.btnShowFormFeatureTo_Click));

            // The discharge buttons are wired to the discharge handlers in the same way.
            this.btnSelectDischarge = btnSelectDischarge.InitializeButton(this.Dialog, btnSelectDischargeName, TiffFactory.GetImage(TiffNames.PlusSelected, true), new EventHandler(this.btnMapSelectDischarge_Click));
            this.btnShowFormDischarge = btnShowFormDischarge.InitializeButton(this.Dialog, btnShowFormDischargeName, TiffFactory.GetImage(TiffNames.Formular, true), new EventHandler(this.btnShowFormDischarge_Click));
        }

        #endregion

        #region Dialog Mode changing

        /// <summary>
        /// This event is fired after the mode of the dialog is changed.
        /// </summary>
        private void OuOutfallweirDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            //Initial
            if (this.Dialog.Mode == DialogMode.Insert)
            {
                // Change the visibility of buttons
                btnMapSelectFeature.ChangeButtonVisibility(isMapConnected);
                // In Insert mode the map-select buttons follow isMapConnected, and the show-form
                // buttons are always shown.
                btnMapSelectFeatureTo.ChangeButtonVisibility(isMapConnected);
                btnShowFormFeature.ChangeButtonVisibility(true);
                btnShowFormFeatureTo.ChangeButtonVisibility(true);
                // In another host product the discharge map-select button stays hidden, but its
                // show-form button remains visible.
                btnSelectDischarge.ChangeButtonVisibility(isMapConnected);
                btnShowFormDischarge.ChangeButtonVisibility(true);
            }
            else
            {
                // Change the visibility of buttons
                btnMapSelectFeature.ChangeButtonVisibility(false);
                // Every mode other than Insert hides all six buttons.
                btnMapSelectFeatureTo.ChangeButtonVisibility(false);
                btnShowFormFeature.ChangeButtonVisibility(false);
                btnShowFormFeatureTo.ChangeButtonVisibility(false);
                btnSelectDischarge.ChangeButtonVisibility(false);
                btnShowFormDischarge.ChangeButtonVisibility(false);
            }
        }

        #endregion

        #region Dialog data checks

        /// <summary>
        /// Validation of the values entered in the feature dialog for illogical or / and incorrect entries.
        /// </summary>
        /// <param name="sender">The object that the event handler is attached to.</param>
        /// <param name="e">The event arguments.</param>
        private void OuOutfallweirDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {

            // reload Coordinates
            dialogPlugInCoordinatesExtension.ReloadLabel();

            // reload Height
            dialogPlugInHeightExtension.ReloadLabel();

            // check if feature is availible
            if (Dialog.Record.Available
            && Dialog.Mode != DialogMode.Delete
            && Dialog.Record.Available
            && Dialog.Mode != DialogMode.Delete)
            {
                // Only the designation check is inside the try; the label reloads above run
                // outside it.
                try
                {
                    // check if designation exists
                    Control objDesignation = Dialog.Controls.Item("DESIGNATION");
                    // If the form has no DESIGNATION control, no designation check is made.
                    if (objDesignation != null)
                    {
                        // Set when the value is empty, so the duplicate query below is skipped for
                        // an empty designation.
                        bool isDesignationInvalide = false;

                        // check if empty
                        if (objDesignation.ColumnValue.Equals(DBNull.Value))
                        {
                            e.AddWarning(objDesignation, Resources.genDesignationIsEmptyWarning);
                            isDesignationInvalide = true;
                        }

                        // The filter doubles single quotes and leaves out the record's own FID.
                        // For example, value A'1 on FID 42 gives DESIGNATION = 'A''1' and FID <>
                        // 42.
                        if (!isDesignationInvalide)
                        {
                            //Check is designation already exists
                            string filter = "DESIGNATION = '" + Convert.ToString(objDesignation.ColumnValue).Replace("'", "''") + "'" + " and FID <> " + Dialog.Record.Fid();

                            // The query runs against the dialog's own feature class, so uniqueness
                            // is checked only within outfall weirs.
                            Rows rows = Dialog.FeatureClass.GetFeatures(filter);

                            // Any matching row means another feature of this class already uses
                            // the designation.
                            if (rows.Count > 0) // we found an chamb with this designation and exclude our chamb itself in the filter
                            {
                                e.AddWarning(objDesignation, Resources.genDesignationAlreadyExistsWarning);
                                isDesignationInvalide = true;
                            }
                        }
                    }

                }
                catch
                {
                    // Any exception in the check is logged with the table name and not rethrown,
                    // so no warning is added for that failure.
                    logger.ErrorFormat(Resources.norlavan00100msg, "WW_PO_OU_OUTFALL_WEIR");
                }
            }
        }

        #endregion

        #region Event for buttons

        /// <summary>
        /// Map select points for the location. FID_FEATURE
        /// </summary>
        private void btnMapSelectFeature_Click(object sender, EventArgs e)
        {
            //at first check if feature available
            if (Dialog.Record.Fids.Length < 1)
            {
                // With no FID on the record, the GetFeature call below has no feature to load, so
                // the click does nothing.
                return;
            }

            // The helper gets the application, logger, feature class and current feature; the
            // column passed to the chooser below decides which link is set.
            FormularMapSelectInteractions formularMapSelectLocation = new FormularMapSelectInteractions(Application, logger,
                Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));

            //Show map form
            formularMapSelectLocation.MapChooseWastewaterSitePoints(ColumnNames.FID_FEATURE);

            // Runs after the map interaction returns, so the dialog redisplays the record and
            // comes back to the front.
            Dialog.Refresh();
            Dialog.Activate();
        }

        /// <summary>
        /// Map select points for the location. FID_FEATURE_TO
        /// </summary>
        private void btnMapSelectFeatureTo_Click(object sender, EventArgs e)
        {
            //at first check if feature available
            if (Dialog.Record.Fids.Length < 1)
            {
                // The same FID guard as in the FID_FEATURE handler.
                return;
            }

            // A new helper is created on each click; no interaction state is kept between clicks.
            FormularMapSelectInteractions formularMapSelectLocation = new FormularMapSelectInteractions(Application, logger,
                Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));

            //Show map form
            formularMapSelectLocation.MapChooseForOuEqipFeatureTo(ColumnNames.FID_FEATURE_TO);

            // The record is refreshed and the dialog reactivated after the map interaction, as in
            // the other map handlers.
            Dialog.Refresh();
            Dialog.Activate();
        }

        /// <summary>
        /// Map select points for the discharge. FID_DISCHARGE
        /// </summary>
        private void btnMapSelectDischarge_Click(object sender, EventArgs e)
        {
            //at first check if feature available
            if (Dialog.Record.Fids.Length < 1)
            {
                // The same FID guard applies before a discharge is picked.
                return;
            }

            // Identical setup to the location handlers; only the chooser method and the column
            // differ.
            FormularMapSelectInteractions formularMapSelectDischarge = new FormularMapSelectInteractions(Application, logger,
                Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));

            //Show map form
            formularMapSelectDischarge.MapChooseOnlyDischarge(ColumnNames.FID_DISCHARGE);

            // The record is refreshed and the dialog reactivated, as in the other map handlers.
            Dialog.Refresh();
            Dialog.Activate();
        }

        /// <summary>
        /// Show the form of the location. FID_FEATURE
        /// </summary>
        private void btnShowFormFeature_Click(object sender, EventArgs e)
        {
            // Each show-form handler builds a fresh helper and passes the class name, the current
            // FID and one link column to OpenForm.
            FormularShowFormInteractions formularShowForm = new FormularShowFormInteractions(Application, logger);

            formularShowForm.OpenForm(Dialog.FeatureClass.Name, Dialog.Record.Fid(), ColumnNames.FID_FEATURE);
        }

        /// <summary>
        /// Show the form of the location. FID_FEATURE_TO
        /// </summary>
        private void btnShowFormFeatureTo_Click(object sender, EventArgs e)
        {
            // Same as the FID_FEATURE handler except for the column FID_FEATURE_TO.
            FormularShowFormInteractions formularShowForm = new FormularShowFormInteractions(Application, logger);

            formularShowForm.OpenForm(Dialog.FeatureClass.Name, Dialog.Record.Fid(), ColumnNames.FID_FEATURE_TO);
        }

        /// <summary>
        /// Show the form of the discharge. FID_DISCHARGE
        /// </summary>
        private void btnShowFormDischarge_Click(object sender, EventArgs e)
        {
            // Same call, with FID_DISCHARGE as the column.
            FormularShowFormInteractions formularShowForm = new FormularShowFormInteractions(Application, logger);

            formularShowForm.OpenForm(Dialog.FeatureClass.Name, Dialog.Record.Fid(), ColumnNames.FID_DISCHARGE);
        }

        #endregion

    }
}//end namespace
