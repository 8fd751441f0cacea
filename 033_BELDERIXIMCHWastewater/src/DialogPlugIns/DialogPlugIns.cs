using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Wastewater.Controllers;
using BELDERIX.IM.CH.Wastewater.Extensions;
using BELDERIX.IM.CH.Wastewater.Properties;
using log4net;
using System;
using System.Linq;
using Autodesk.Map.IM.Config;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    /// <summary>
    /// Dialog plug-in implementation.
    /// </summary>
    public sealed class MeFacilityDialogPlugIn : Autodesk.Map.IM.Forms.DialogPlugIn
    {
        /// <summary>
        /// The logger is only assigned in the Load handler. The click and check handlers that pass
        /// or use it rely on Load having run first.
        /// </summary>
        private ILog logger;

        // Connect Map or MapDesk
        private bool isMapConnect;

        // Buttonname [Longname]
        private const string btnMapSelectFeatureName = "$WWMAPSELECTFEATURE";
        // Buttontype [PictureButton]
        private Autodesk.Map.IM.Forms.Button btnMapSelectFeature;
        /// <summary>
        /// This flag records whether the form defines the button. Every later access to
        /// btnMapSelectFeature is guarded by it, so a form without the button never touches the
        /// field.
        /// </summary>
        private bool isExistBtnMapSelectFeature = false;

        // Buttonname [Longname]
        private const string btnShowFormFeatureName = "$WWSHOWFORMFEATURE";
        // Buttontype [PictureButton]
        private Autodesk.Map.IM.Forms.Button btnShowFormFeature;
        /// <summary>
        /// This works the same as isExistBtnMapSelectFeature, but for the show-form button. The
        /// field stays unassigned when the form lacks the button.
        /// </summary>
        private bool isExistBtnShowFormFeature = false;

        /// <summary>
        /// ME_Facility MapSelect MapFunctionInteraction plug-in.
        /// </summary>
        public MeFacilityDialogPlugIn()
        {
            // The handlers are wired in the constructor so that they are in place before the host
            // raises Load or ModeChanged for the first time.
            this.Load += new EventHandler(PlugIn_Load);
            this.ModeChanged += new EventHandler(PlugIn_ModeChanging);

            // The map-select button is only enabled when the running product is MAP. Under any
            // other product it stays disabled even in Update mode.
            if (ProductInfo.CurrentlyRunning == Product.MAP)
                this.isMapConnect = true;
        }

        /// <summary>
        /// Validates the license of the plug-in.
        /// </summary>
        /// <returns><c>true</c> if the license could be activated.</returns>
        public sealed override bool LicenseAvailable()
        {
            // The license is resolved against the assembly that holds the plug-in type, not the
            // host executable.
            System.Reflection.Assembly thisAssembly = this.GetType().Assembly;
            // FirstOrDefault returns null when the assembly has no AssemblyProductAttribute. In
            // that case .Product is read from null, so the attribute has to be present.
            string product = System.Reflection.CustomAttributeExtensions.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>(thisAssembly).FirstOrDefault().Product;
            // The title is null when the product manager does not know the product name. That null
            // is passed on to the activation call unchanged.
            string title = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(product)?.Title;

            // The result of this activation call is the whole license decision for the plug-in.
            return LicenseManager.GetInstance().ActivateLicenseV4(thisAssembly, title, Resources.genModulName, false, false);
        }

        /// <summary>
        /// Is raised when the dialog is loaded.
        /// </summary>
        /// <param name="sender">Contains a reference of the DialogPlugIn</param>
        /// <param name="e">Contains all arguments of the event.</param>
        private void PlugIn_Load(object sender, EventArgs e)
        {
            // Log4Net initialization.
            this.logger = LogManager.GetLogger(this.GetType());

            // Form buttons are found by their name string. A form without this control leaves the
            // flag false, and the button is then never enabled or wired.
            if (!this.Dialog.Controls.Contains(btnMapSelectFeatureName))
            {
                this.isExistBtnMapSelectFeature = false;
            }
            else
            {
                this.isExistBtnMapSelectFeature = true;
                // The "as" cast yields null if a control with this name exists but is not a
                // Button. The next line would then fail.
                this.btnMapSelectFeature = this.Dialog.Controls.ApiItem(btnMapSelectFeatureName) as Autodesk.Map.IM.Forms.Button;
                this.btnMapSelectFeature.Desktop.Image = Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.Ba_Anlagenposition_FeldHighlight);
                // The click handler is attached only here, so it exists once per Load.
                this.btnMapSelectFeature.Click += new System.EventHandler(this.BtnMapSelectFeature_Click);
            }

            // This is the same lookup pattern as for the map-select button. The two buttons are
            // independent, so a form may define either one, both or neither.
            if (!this.Dialog.Controls.Contains(btnShowFormFeatureName))
            {
                this.isExistBtnShowFormFeature = false;
            }
            else
            {
                this.isExistBtnShowFormFeature = true;
                this.btnShowFormFeature = this.Dialog.Controls.ApiItem(btnShowFormFeatureName) as Autodesk.Map.IM.Forms.Button;
                this.btnShowFormFeature.Desktop.Image = Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.Ba_Bistro);
                this.btnShowFormFeature.Click += new System.EventHandler(this.BtnShowFormFeature_Click);
            }
        }

        /// <summary>
        /// Is raised when the mode of the dialog is going to change.
        /// </summary>
        /// <param name="sender">Contains a reference of the DialogPlugIn</param>
        /// <param name="e">Contains all arguments of the event.</param>
        private void PlugIn_ModeChanging(object sender, System.EventArgs e)
        {
            // Buttons are only usable in Update mode. Every other mode disables both buttons,
            // whatever was set before.
            if (this.Dialog.Mode == Autodesk.Map.IM.Forms.DialogMode.Update)
            {
                // Under a product other than MAP, the map-select button is disabled even in Update
                // mode, because map picking needs the map. The show-form button does not depend on
                // the product.
                if (this.isMapConnect)
                {
                    if (this.isExistBtnMapSelectFeature)
                        this.btnMapSelectFeature.Enabled = true;
                }
                else
                {
                    if (this.isExistBtnMapSelectFeature)
                        this.btnMapSelectFeature.Enabled = false;
                }

                if (this.isExistBtnShowFormFeature)
                    this.btnShowFormFeature.Enabled = true;
            }
            else
            {
                if (this.isExistBtnMapSelectFeature)
                    this.btnMapSelectFeature.Enabled = false;

                if (this.isExistBtnShowFormFeature)
                    this.btnShowFormFeature.Enabled = false;
            }
        }

        /// <summary>
        /// MapSelectFeature [Menu-item MapSelect]
        /// </summary>
        /// <param name="sender">Contains a reference of the DialogPlugIn</param>
        /// <param name="e">Contains all arguments of the event.</param>
        private void BtnMapSelectFeature_Click(object sender, System.EventArgs e)
        {
            // The current record is looked up again as a feature of the dialog's class, so the
            // interaction edits the stored feature behind the dialog.
            FormularMapSelectInteractions form = new FormularMapSelectInteractions(this.Application, this.logger, this.Dialog.FeatureClass, this.Dialog.FeatureClass.GetFeature(this.Dialog.Record.Fid()));
            // The picked facility is written to the FID_FEATURE attribute of the current feature.
            form.MapChooseWastewaterSiteWithSection("FID_FEATURE");

            // Refresh runs before Activate so the dialog shows the newly linked value when it
            // regains focus after the map interaction.
            this.Dialog.Refresh();
            this.Dialog.Activate();
        }

        /// <summary>
        /// ShowFormFeature [Menu-item ShowForm]
        /// </summary>
        /// <param name="sender">Contains a reference of the DialogPlugIn</param>
        /// <param name="e">Contains all arguments of the event.</param>
        private void BtnShowFormFeature_Click(object sender, System.EventArgs e)
        {
            FormularShowFormInteractions form = new FormularShowFormInteractions(this.Application, this.logger);
            // This opens the form of the feature referenced by FID_FEATURE on the current record.
            form.OpenForm(this.Dialog.FeatureClass.Name, this.Dialog.Record.Fid(), "FID_FEATURE");
        }
    }

    /// <summary>
    /// Dialog plug-in implementation.
    /// </summary>
    public class OuConveyingDialogPlugIn : Autodesk.Map.IM.Forms.DialogPlugIn
    {
        /// <summary>
        /// Log4Net logger.
        /// </summary>
        private ILog logger;
        /// <summary>
        /// This is true only under the MAP product. It controls just the two map-select buttons for
        /// feature links. The discharge select button ignores it.
        /// </summary>
        private bool isMapConnected;

        // Buttonname [Longname]
        private const string btnMapSelectFeatureName = "$WWMAPSELECTFEATURE";
        // Buttontype [PictureButton]
        private Autodesk.Map.IM.Forms.Button btnMapSelectFeature;

        // Buttonname [Longname]
        private const string btnShowFormFeatureName = "$WWSHOWFORMFEATURE";
        // Buttontype [PictureButton]
        private Autodesk.Map.IM.Forms.Button btnShowFormFeature;

        // Buttonname [Longname]
        private const string btnMapSelectFeatureToName = "$WWMAPSELECTFEATURETO";
        // Buttontype [PictureButton]
        private Autodesk.Map.IM.Forms.Button btnMapSelectFeatureTo;

        // Buttonname [Longname]
        private const string btnShowFormFeatureToName = "$WWSHOWFORMFEATURETO";
        // Buttontype [PictureButton]
        private Autodesk.Map.IM.Forms.Button btnShowFormFeatureTo;

        // Buttonname [Longname]
        private const string btnSelectDischargeName = "$WWMAPSELECTDISCHARGE";
        // Buttontype [PictureButton]
        private Autodesk.Map.IM.Forms.Button btnSelectDischarge;

        // Buttonname [Longname]
        private const string btnShowFormDischargeName = "$WWSHOWFORMDISCHARGE";
        // Buttontype [PictureButton]
        private Autodesk.Map.IM.Forms.Button btnShowFormDischarge;

        /// <summary>
        /// Both extensions are bound to this plug-in and read point data from WW_POINT, matching
        /// FID_ATTR against FID. The same three names are passed to each.
        /// </summary>
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;
        private DialogPlugInHeightExtension dialogPlugInHeightExtension;

        /// <summary>
        /// OuConveying plug-in.
        /// </summary>
        public OuConveyingDialogPlugIn()
        {
            // The extensions are created in the constructor, but their controls are only set up in
            // Load.
            this.dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "WW_POINT", "FID_ATTR", "FID");
            this.dialogPlugInHeightExtension = new DialogPlugInHeightExtension(this, "WW_POINT", "FID_ATTR", "FID");

            this.Load += new EventHandler(OuConveyingDialogPlugIn_Load);
            this.ModeChanged += new EventHandler(OuConveyingDialogPlugIn_ModeChanging);
            // RecordChecking drives both the label refresh and the designation warnings.
            this.RecordChecking += new Autodesk.Map.IM.Forms.Events.RecordCheckingEventHandler(OuConveyingDialogPlugIn_RecordChecking);

            // This follows the same product rule as in the facility plug-in.
            if (ProductInfo.CurrentlyRunning == Product.MAP)
                this.isMapConnected = true;
        }

        /// <summary>
        /// Validates the license of the plug-in.
        /// </summary>
        /// <returns><c>true</c> if the license could be activated.</returns>
        public sealed override bool LicenseAvailable()
        {
            // This is the same license resolution as in the other plug-ins. A missing
            // AssemblyProductAttribute makes the next line throw.
            System.Reflection.Assembly thisAssembly = this.GetType().Assembly;
            string product = System.Reflection.CustomAttributeExtensions.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>(thisAssembly).FirstOrDefault().Product;
            string title = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(product)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(thisAssembly, title, Resources.genModulName, false, false);
        }

        /// <summary>
        /// Is raised when the dialog is loaded.
        /// </summary>
        /// <param name="sender">Contains a reference of the DialogPlugIn</param>
        /// <param name="e">Contains all arguments of the event.</param>
        private void OuConveyingDialogPlugIn_Load(object sender, EventArgs e)
        {
            // Log4Net initialization.
            this.logger = LogManager.GetLogger(this.GetType());

            // InitializeButton is called as an extension method on the current field value, and
            // its return value replaces the field. Keep the assignment, or the field stays unset.
            this.btnMapSelectFeature = this.btnMapSelectFeature.InitializeButton(this.Dialog, btnMapSelectFeatureName, Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.Ba_Anlagenposition_FeldHighlight), new EventHandler(this.btnMapSelectFeature_Click));
            this.btnShowFormFeature = this.btnShowFormFeature.InitializeButton(this.Dialog, btnShowFormFeatureName, Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.Ba_Bistro), new EventHandler(this.btnShowFormFeature_Click));

            this.btnMapSelectFeatureTo = this.btnMapSelectFeatureTo.InitializeButton(this.Dialog, btnMapSelectFeatureToName, Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.Ba_Anlagenposition_FeldHighlight), new EventHandler(this.btnMapSelectFeatureTo_Click));
            this.btnShowFormFeatureTo = this.btnShowFormFeatureTo.InitializeButton(this.Dialog, btnShowFormFeatureToName, Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.Ba_Bistro), new EventHandler(this.btnShowFormFeatureTo_Click));

            this.btnSelectDischarge = this.btnSelectDischarge.InitializeButton(this.Dialog, btnSelectDischargeName, Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.Ba_Anlagenposition_FeldHighlight), new EventHandler(this.btnMapSelectDischarge_Click));
            this.btnShowFormDischarge = this.btnShowFormDischarge.InitializeButton(this.Dialog, btnShowFormDischargeName, Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.Ba_Bistro), new EventHandler(this.btnShowFormDischarge_Click));

            // The extension controls are initialised after the buttons, once the dialog's controls
            // can be reached in Load.
            this.dialogPlugInCoordinatesExtension.InitControls();
            this.dialogPlugInHeightExtension.InitControls();
        }

        /// <summary>
        /// Is raised when the mode of the dialog is going to change.
        /// </summary>
        /// <param name="sender">Contains a reference of the DialogPlugIn</param>
        /// <param name="e">Contains all arguments of the event.</param>
        private void OuConveyingDialogPlugIn_ModeChanging(object sender, System.EventArgs e)
        {
            // In Update mode, the two feature map-select buttons follow the product check. The
            // four other buttons are always shown. Any other mode hides all six.
            if (this.Dialog.Mode == Autodesk.Map.IM.Forms.DialogMode.Update)
            {
                ButtonExtensions.ChangeButtonVisibility(this.btnMapSelectFeature, this.isMapConnected);
                ButtonExtensions.ChangeButtonVisibility(this.btnMapSelectFeatureTo, this.isMapConnected);
                ButtonExtensions.ChangeButtonVisibility(this.btnShowFormFeature, true);
                ButtonExtensions.ChangeButtonVisibility(this.btnShowFormFeatureTo, true);
                ButtonExtensions.ChangeButtonVisibility(this.btnSelectDischarge, true);
                ButtonExtensions.ChangeButtonVisibility(this.btnShowFormDischarge, true);
            }
            else
            {
                ButtonExtensions.ChangeButtonVisibility(this.btnMapSelectFeature, false);
                ButtonExtensions.ChangeButtonVisibility(this.btnMapSelectFeatureTo, false);
                ButtonExtensions.ChangeButtonVisibility(this.btnShowFormFeature, false);
                ButtonExtensions.ChangeButtonVisibility(this.btnShowFormFeatureTo, false);
                ButtonExtensions.ChangeButtonVisibility(this.btnSelectDischarge, false);
                ButtonExtensions.ChangeButtonVisibility(this.btnShowFormDischarge, false);
            }
        }

        /// <summary>
        /// This refreshes the coordinate and height labels, then warns when DESIGNATION is empty or
        /// used by another record of the same class. It adds warnings only.
        /// </summary>
        private void OuConveyingDialogPlugIn_RecordChecking(object sender, Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs e)
        {
            // The labels are reloaded before the availability check, so they refresh even when no
            // record is available or the mode is Invalid.
            this.dialogPlugInCoordinatesExtension.ReloadLabel();
            this.dialogPlugInHeightExtension.ReloadLabel();

            if (this.Dialog.Record.Available && this.Dialog.Mode != Autodesk.Map.IM.Forms.DialogMode.Invalid)
            {
                // If a record is [NEW or SEARCH]
                if (this.Dialog.Record.Available && this.Dialog.Mode != Autodesk.Map.IM.Forms.DialogMode.Invalid)
                {
                    try
                    {
                        // A form without a DESIGNATION control skips both designation checks.
                        Autodesk.Map.IM.Forms.DialogControls.Control controlDesignation = this.Dialog.Controls.Item("DESIGNATION");

                        if (controlDesignation != null)
                        {
                            // The empty-designation warning suppresses the duplicate query, so at
                            // most one designation warning is added per check.
                            bool isWarning = false;

                            // Test par: DESIGNATION is empty
                            if (controlDesignation.ColumnValue.Equals(System.DBNull.Value))
                            {
                                // Only DBNull counts as empty here. A value that is an empty
                                // string goes on to the duplicate query.
                                e.AddWarning(controlDesignation, Resources.genDesignationIsEmptyWarning);
                                isWarning = true;
                            }

                            // Test par: DESIGNATION already exists in DB
                            if (!isWarning)
                            {
                                // Quotes are doubled so the value stays one SQL literal. With
                                // value A'1 and FID 42 this gives: DESIGNATION = 'A''1' and FID <>
                                // 42. The FID filter keeps the record from matching itself.
                                string where = "DESIGNATION = '" + controlDesignation.ColumnValue?.ToString()?.Replace("'", "''") + "' and FID <> " + this.Dialog.Record.Fid();

                                // Any other feature of the same class carrying this designation
                                // triggers the warning. Features of other classes are not
                                // searched.
                                if (this.Dialog.FeatureClass.GetFeatures(where).Count > 0)
                                {
                                    e.AddWarning(controlDesignation, Resources.genDesignationAlreadyExistsWarning);
                                    isWarning = true;
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Any failure in the check is only logged, with the feature class name as
                        // the format argument. Warnings added before the failure remain, and the
                        // record check goes on.
                        this.logger.ErrorFormat(Resources.norlavan00100msg, "WW_PO_OU_CONVEYING");
                    }
                }
            }
        }
        #region Button Functions; MapSelect; MapFunctionInteraction

        /// <summary>
        /// MapSelectFeature [Menu-item MapSelect]
        /// </summary>
        /// <param name="sender">Contains a reference of the DialogPlugIn</param>
        /// <param name="e">Contains all arguments of the event.</param>
        private void btnMapSelectFeature_Click(object sender, System.EventArgs e)
        {
            // Without a selected record there is no feature to link, so the click does nothing.
            if (this.Dialog.Record.Fids.Length < 1)
                return;

            FormularMapSelectInteractions form = new FormularMapSelectInteractions(this.Application, this.logger, this.Dialog.FeatureClass, this.Dialog.FeatureClass.GetFeature(this.Dialog.Record.Fid()));
            // The chosen site point is stored in FID_FEATURE of the current feature.
            form.MapChooseWastewaterSitePoints("FID_FEATURE");

            this.Dialog.Refresh();
            this.Dialog.Activate();
        }

        /// <summary>
        /// MapSelectFeatureTo [Menu-item MapSelect] 
        /// </summary>
        /// <param name="sender">Contains a reference of the DialogPlugIn</param>
        /// <param name="e">Contains all arguments of the event.</param>
        private void btnMapSelectFeatureTo_Click(object sender, System.EventArgs e)
        {
            if (this.Dialog.Record.Fids.Length < 1)
                return;

            FormularMapSelectInteractions form = new FormularMapSelectInteractions(this.Application, this.logger, this.Dialog.FeatureClass, this.Dialog.FeatureClass.GetFeature(this.Dialog.Record.Fid()));
            // The target equipment is stored in FID_FEATURE_TO, separately from the FID_FEATURE
            // link.
            form.MapChooseForOuEqipFeatureTo("FID_FEATURE_TO");

            this.Dialog.Refresh();
            this.Dialog.Activate();
        }

        /// <summary>
        /// MapSelectDischarge [Menu-item MapSelect] 
        /// </summary>
        /// <param name="sender">Contains a reference of the DialogPlugIn</param>
        /// <param name="e">Contains all arguments of the event.</param>
        private void btnMapSelectDischarge_Click(object sender, System.EventArgs e)
        {
            if (this.Dialog.Record.Fids.Length < 1)
                return;

            FormularMapSelectInteractions form = new FormularMapSelectInteractions(this.Application, this.logger, this.Dialog.FeatureClass, this.Dialog.FeatureClass.GetFeature(this.Dialog.Record.Fid()));
            // The pick is limited to discharge features and stored in FID_DISCHARGE.
            form.MapChooseOnlyDischarge("FID_DISCHARGE");

            this.Dialog.Refresh();
            this.Dialog.Activate();
        }
        #endregion

        #region Button Functions; ShowForm

        /// <summary>
        /// ShowFormFeature [Menu-item ShowForm]
        /// </summary>
        /// <param name="sender">Contains a reference of the DialogPlugIn</param>
        /// <param name="e">Contains all arguments of the event.</param>
        private void btnShowFormFeature_Click(object sender, System.EventArgs e)
        {
            FormularShowFormInteractions form = new FormularShowFormInteractions(this.Application, this.logger);
            // Unlike the map-select handlers, this handler has no check for an empty Fids array
            // before calling Fid().
            form.OpenForm(this.Dialog.FeatureClass.Name, this.Dialog.Record.Fid(), "FID_FEATURE");
        }

        /// <summary>
        /// ShowFormFeatureTo [Menu-item ShowForm]
        /// </summary>
        /// <param name="sender">Contains a reference of the DialogPlugIn</param>
        /// <param name="e">Contains all arguments of the event.</param>
        private void btnShowFormFeatureTo_Click(object sender, System.EventArgs e)
        {
            FormularShowFormInteractions form = new FormularShowFormInteractions(this.Application, this.logger);
            // This opens the form of the feature referenced by FID_FEATURE_TO.
            form.OpenForm(this.Dialog.FeatureClass.Name, this.Dialog.Record.Fid(), "FID_FEATURE_TO");
        }

        /// <summary>
        /// ShowFormDischarge [Menu-item ShowForm]
        /// </summary>
        /// <param name="sender">Contains a reference of the DialogPlugIn</param>
        /// <param name="e">Contains all arguments of the event.</param>
        private void btnShowFormDischarge_Click(object sender, System.EventArgs e)
        {
            FormularShowFormInteractions form = new FormularShowFormInteractions(this.Application, this.logger);
            // This opens the form of the feature referenced by FID_DISCHARGE.
            form.OpenForm(this.Dialog.FeatureClass.Name, this.Dialog.Record.Fid(), "FID_DISCHARGE");
        }
        #endregion
    }

    /// <summary>
    /// Dialog plug-in implementation.
    /// </summary>
    public class OuLeapingDialogPlugIn : Autodesk.Map.IM.Forms.DialogPlugIn
    {
        /// <summary>
        /// Log4Net logger.
        /// </summary>
        private ILog logger;
        /// <summary>
        /// This is true only under the MAP product. It gates just the two feature map-select
        /// buttons.
        /// </summary>
        private bool isMapConnected;

        // Buttonname [Longname]
        private const string btnMapSelectFeatureName = "$WWMAPSELECTFEATURE";
        // Buttontype [PictureButton]
        private Autodesk.Map.IM.Forms.Button btnMapSelectFeature;

        // Buttonname [Longname]
        private const string btnShowFormFeatureName = "$WWSHOWFORMFEATURE";
        // Buttontype [PictureButton]
        private Autodesk.Map.IM.Forms.Button btnShowFormFeature;

        // Buttonname [Longname]
        private const string btnMapSelectFeatureToName = "$WWMAPSELECTFEATURETO";
        // Buttontype [PictureButton]
        private Autodesk.Map.IM.Forms.Button btnMapSelectFeatureTo;

        // Buttonname [Longname]
        private const string btnShowFormFeatureToName = "$WWSHOWFORMFEATURETO";
        // Buttontype [PictureButton]
        private Autodesk.Map.IM.Forms.Button btnShowFormFeatureTo;

        // Buttonname [Longname]
        private const string btnSelectDischargeName = "$WWMAPSELECTDISCHARGE";
        // Buttontype [PictureButton]
        private Autodesk.Map.IM.Forms.Button btnSelectDischarge;

        // Buttonname [Longname]
        private const string btnShowFormDischargeName = "$WWSHOWFORMDISCHARGE";
        // Buttontype [PictureButton]
        private Autodesk.Map.IM.Forms.Button btnShowFormDischarge;

        /// <summary>
        /// These use the same WW_POINT, FID_ATTR and FID binding as the conveying plug-in.
        /// </summary>
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;
        private DialogPlugInHeightExtension dialogPlugInHeightExtension;

        /// <summary>
        /// OuLeaping plug-in.
        /// </summary>
        public OuLeapingDialogPlugIn()
        {
            // The extensions are constructed here, and their controls are initialised in Load.
            this.dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "WW_POINT", "FID_ATTR", "FID");
            this.dialogPlugInHeightExtension = new DialogPlugInHeightExtension(this, "WW_POINT", "FID_ATTR", "FID");

            this.Load += new EventHandler(OuLeapingDialogPlugIn_Load);
            this.ModeChanged += new EventHandler(OuLeapingDialogPlugIn_ModeChanging);
            // RecordChecking drives the label refresh and the designation warnings.
            this.RecordChecking += new Autodesk.Map.IM.Forms.Events.RecordCheckingEventHandler(OuLeapingDialogPlugIn_RecordChecking);

            if (ProductInfo.CurrentlyRunning == Product.MAP)
                this.isMapConnected = true;
        }

        /// <summary>
        /// Validates the license of the plug-in.
        /// </summary>
        /// <returns><c>true</c> if the license could be activated.</returns>
        public sealed override bool LicenseAvailable()
        {
            System.Reflection.Assembly thisAssembly = this.GetType().Assembly;
            string product = System.Reflection.CustomAttributeExtensions.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>(thisAssembly).FirstOrDefault().Product;
            string title = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(product)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(thisAssembly, title, Resources.genModulName, false, false);
        }

        /// <summary>
        /// Is raised when the dialog is loaded.
        /// </summary>
        /// <param name="sender">Contains a reference of the DialogPlugIn</param>
        /// <param name="e">Contains all arguments of the event.</param>
        private void OuLeapingDialogPlugIn_Load(object sender, EventArgs e)
        {
            // Log4Net initialization.
            this.logger = LogManager.GetLogger(this.GetType());

            // The returned button replaces the field, so the assignment must stay.
            this.btnMapSelectFeature = this.btnMapSelectFeature.InitializeButton(this.Dialog, btnMapSelectFeatureName, Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.Ba_Anlagenposition_FeldHighlight), new EventHandler(this.btnMapSelectFeature_Click));
            this.btnShowFormFeature = this.btnShowFormFeature.InitializeButton(this.Dialog, btnShowFormFeatureName, Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.Ba_Bistro), new EventHandler(this.btnShowFormFeature_Click));

            this.btnMapSelectFeatureTo = this.btnMapSelectFeatureTo.InitializeButton(this.Dialog, btnMapSelectFeatureToName, Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.Ba_Anlagenposition_FeldHighlight), new EventHandler(this.btnMapSelectFeatureTo_Click));
            this.btnShowFormFeatureTo = this.btnShowFormFeatureTo.InitializeButton(this.Dialog, btnShowFormFeatureToName, Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.Ba_Bistro), new EventHandler(this.btnShowFormFeatureTo_Click));

            this.btnSelectDischarge = this.btnSelectDischarge.InitializeButton(this.Dialog, btnSelectDischargeName, Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.Ba_Anlagenposition_FeldHighlight), new EventHandler(this.btnMapSelectDischarge_Click));
            this.btnShowFormDischarge = this.btnShowFormDischarge.InitializeButton(this.Dialog, btnShowFormDischargeName, Autodesk.Map.IM.ImageResources.Tiff.TiffFactory.GetImage(Autodesk.Map.IM.ImageResources.Tiff.TiffNames.Ba_Bistro), new EventHandler(this.btnShowFormDischarge_Click));

            // The extension controls are initialised after all six buttons.
            this.dialogPlugInCoordinatesExtension.InitControls();
            this.dialogPlugInHeightExtension.InitControls();
        }

        /// <summary>
        /// Is raised when the mode of the dialog is going to change.
        /// </summary>
        /// <param name="sender">Contains a reference of the DialogPlugIn</param>
        /// <param name="e">Contains all arguments of the event.</param>
        private void OuLeapingDialogPlugIn_ModeChanging(object sender, System.EventArgs e)
        {
            // In Update mode, only the feature map-select buttons depend on the product. Every
            // other mode hides all six buttons.
            if (this.Dialog.Mode == Autodesk.Map.IM.Forms.DialogMode.Update)
            {
                ButtonExtensions.ChangeButtonVisibility(this.btnMapSelectFeature, this.isMapConnected);
                ButtonExtensions.ChangeButtonVisibility(this.btnMapSelectFeatureTo, this.isMapConnected);
                ButtonExtensions.ChangeButtonVisibility(this.btnShowFormFeature, true);
                ButtonExtensions.ChangeButtonVisibility(this.btnShowFormFeatureTo, true);
                ButtonExtensions.ChangeButtonVisibility(this.btnSelectDischarge, true);
                ButtonExtensions.ChangeButtonVisibility(this.btnShowFormDischarge, true);
            }
            else
            {
                ButtonExtensions.ChangeButtonVisibility(this.btnMapSelectFeature, false);
                ButtonExtensions.ChangeButtonVisibility(this.btnMapSelectFeatureTo, false);
                ButtonExtensions.ChangeButtonVisibility(this.btnShowFormFeature, false);
                ButtonExtensions.ChangeButtonVisibility(this.btnShowFormFeatureTo, false);
                ButtonExtensions.ChangeButtonVisibility(this.btnSelectDischarge, false);
                ButtonExtensions.ChangeButtonVisibility(this.btnShowFormDischarge, false);
            }
        }

        private void OuLeapingDialogPlugIn_RecordChecking(object sender, Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs e)
        {
            // The labels refresh before any record or mode check.
            this.dialogPlugInCoordinatesExtension.ReloadLabel();
            this.dialogPlugInHeightExtension.ReloadLabel();

            if (this.Dialog.Record.Available && this.Dialog.Mode != Autodesk.Map.IM.Forms.DialogMode.Invalid)
            {
                // If a record is [NEW or SEARCH]
                if (this.Dialog.Record.Available && this.Dialog.Mode != Autodesk.Map.IM.Forms.DialogMode.Invalid)
                {
                    try
                    {
                        // Without a DESIGNATION control, no designation warning is produced.
                        Autodesk.Map.IM.Forms.DialogControls.Control controlDesignation = this.Dialog.Controls.Item("DESIGNATION");

                        if (controlDesignation != null)
                        {
                            bool isWarning = false;

                            // Test par: DESIGNATION is empty
                            if (controlDesignation.ColumnValue.Equals(System.DBNull.Value))
                            {
                                e.AddWarning(controlDesignation, Resources.genDesignationIsEmptyWarning);
                                isWarning = true;
                            }

                            // Test par: DESIGNATION already exists in DB
                            if (!isWarning)
                            {
                                // Quotes are doubled so the value stays one SQL literal. For
                                // example, value X'2 and FID 7 give: DESIGNATION = 'X''2' and FID
                                // <> 7.
                                string where = "DESIGNATION = '" + controlDesignation.ColumnValue?.ToString()?.Replace("'", "''") + "' and FID <> " + this.Dialog.Record.Fid();

                                // Only features of this dialog's class are searched.
                                if (this.Dialog.FeatureClass.GetFeatures(where).Count > 0)
                                {
                                    e.AddWarning(controlDesignation, Resources.genDesignationAlreadyExistsWarning);
                                    isWarning = true;
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Failures are logged with the class name and never stop the record check.
                        this.logger.ErrorFormat(Resources.norlavan00100msg, "WW_PO_OU_LEAPING");
                    }
                }
            }
        }

        #region Button Functions; MapSelect; MapFunctionInteraction

        /// <summary>
        /// MapSelectFeature [Menu-item MapSelect]
        /// </summary>
        /// <param name="sender">Contains a reference of the DialogPlugIn</param>
        /// <param name="e">Contains all arguments of the event.</param>
        private void btnMapSelectFeature_Click(object sender, System.EventArgs e)
        {
            // An empty selection makes the click a no-op.
            if (this.Dialog.Record.Fids.Length < 1)
                return;

            FormularMapSelectInteractions form = new FormularMapSelectInteractions(this.Application, this.logger, this.Dialog.FeatureClass, this.Dialog.FeatureClass.GetFeature(this.Dialog.Record.Fid()));
            // The chosen site point is written to FID_FEATURE.
            form.MapChooseWastewaterSitePoints("FID_FEATURE");

            // Refresh runs before Activate so the new link is visible when focus returns.
            this.Dialog.Refresh();
            this.Dialog.Activate();
        }

        /// <summary>
        /// MapSelectFeatureTo [Menu-item MapSelect] 
        /// </summary>
        /// <param name="sender">Contains a reference of the DialogPlugIn</param>
        /// <param name="e">Contains all arguments of the event.</param>
        private void btnMapSelectFeatureTo_Click(object sender, System.EventArgs e)
        {
            if (this.Dialog.Record.Fids.Length < 1)
                return;

            FormularMapSelectInteractions form = new FormularMapSelectInteractions(this.Application, this.logger, this.Dialog.FeatureClass, this.Dialog.FeatureClass.GetFeature(this.Dialog.Record.Fid()));
            // The target is written to FID_FEATURE_TO.
            form.MapChooseForOuEqipFeatureTo("FID_FEATURE_TO");

            this.Dialog.Refresh();
            this.Dialog.Activate();
        }
        #endregion

        #region Button Functions; ShowForm

        /// <summary>
        /// ShowFormFeature [Menu-item ShowForm]
        /// </summary>
        /// <param name="sender">Contains a reference of the DialogPlugIn</param>
        /// <param name="e">Contains all arguments of the event.</param>
        private void btnShowFormFeature_Click(object sender, System.EventArgs e)
        {
            FormularShowFormInteractions form = new FormularShowFormInteractions(this.Application, this.logger);
            form.OpenForm(this.Dialog.FeatureClass.Name, this.Dialog.Record.Fid(), "FID_FEATURE");
        }

        /// <summary>
        /// ShowFormFeatureTo [Menu-item ShowForm]
        /// </summary>
        /// <param name="sender">Contains a reference of the DialogPlugIn</param>
        /// <param name="e">Contains all arguments of the event.</param>
        private void btnShowFormFeatureTo_Click(object sender, System.EventArgs e)
        {
            FormularShowFormInteractions form = new FormularShowFormInteractions(this.Application, this.logger);
            form.OpenForm(this.Dialog.FeatureClass.Name, this.Dialog.Record.Fid(), "FID_FEATURE_TO");
        }

        /// <summary>
        /// MapSelectDischarge [Menu-item MapSelect] 
        /// </summary>
        /// <param name="sender">Contains a reference of the DialogPlugIn</param>
        /// <param name="e">Contains all arguments of the event.</param>
        private void btnMapSelectDischarge_Click(object sender, System.EventArgs e)
        {
            // An empty selection makes the click a no-op.
            if (this.Dialog.Record.Fids.Length < 1)
                return;

            FormularMapSelectInteractions form = new FormularMapSelectInteractions(this.Application, this.logger, this.Dialog.FeatureClass, this.Dialog.FeatureClass.GetFeature(this.Dialog.Record.Fid()));
            // Only discharge features can be picked, and the pick is written to FID_DISCHARGE.
            form.MapChooseOnlyDischarge("FID_DISCHARGE");

            this.Dialog.Refresh();
            this.Dialog.Activate();
        }

        /// <summary>
        /// ShowFormDischarge [Menu-item ShowForm]
        /// </summary>
        /// <param name="sender">Contains a reference of the DialogPlugIn</param>
        /// <param name="e">Contains all arguments of the event.</param>
        private void btnShowFormDischarge_Click(object sender, System.EventArgs e)
        {
            FormularShowFormInteractions form = new FormularShowFormInteractions(this.Application, this.logger);
            // This opens the form of the feature referenced by FID_DISCHARGE.
            form.OpenForm(this.Dialog.FeatureClass.Name, this.Dialog.Record.Fid(), "FID_DISCHARGE");
        }
        #endregion
    }
}
