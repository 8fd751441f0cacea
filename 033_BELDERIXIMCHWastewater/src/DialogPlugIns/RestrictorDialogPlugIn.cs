using System;
using System.Reflection;
using System.Linq;
using BELDERIX.IM.API.Forms;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.DialogControls;
using log4net;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.ImageResources.Tiff;
using Autodesk.Map.IM.Config;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Wastewater.Properties;
using BELDERIX.IM.CH.Wastewater.Controllers;
using Button = Autodesk.Map.IM.Forms.Button;
using Control = Autodesk.Map.IM.Forms.DialogControls.Control;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    /// <summary>
    /// Dialog plug-in for flow restrictors. A button missing from the form is tolerated, and the
    /// buttons are enabled or disabled rather than hidden.
    /// </summary>
    public class RestrictorDialogPlugIn : DialogPlugIn
    {
        #region Variables
        /// <summary>
        /// Assigned in Load; the error path in RecordChecking relies on Load having run first.
        /// </summary>
        ILog logger;

        // Dialog        
        private bool isMapConnect;

        /// <summary>
        /// control name
        /// </summary>
        private const string btnMapSelectFeatureName = "$WWMAPSELECTFEATURE";
        /// <summary>
        /// Select the location for the restrictor
        /// </summary>
        private Button btnMapSelectFeature;
        /// <summary>
        /// check if the form has the control button selected
        /// </summary>
        private bool isExistBtnMapSelectFeature;
        /// <summary>
        /// control name
        /// </summary>
        private const string btnShowFormFeatureName = "$WWSHOWFORMFEATURE";
        /// <summary>
        /// Show form for the selected location
        /// </summary>
        private Button btnShowFormFeature;
        /// <summary>
        /// check if the form has the control button form
        /// </summary>
        private bool isExistBtnShowFormFeature;

        DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        DialogPlugInHeightExtension dialogPlugInHeightExtension;

        #endregion

        #region Constructors      
        /// <summary>
        /// The extensions read point data from WW_POINT, matched through FID_ATTR to FID, and set
        /// up their controls in Load.
        /// </summary>
        public RestrictorDialogPlugIn()
        {
            dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "WW_POINT", "FID_ATTR", "FID");
            dialogPlugInHeightExtension = new DialogPlugInHeightExtension(this, "WW_POINT", "FID_ATTR", "FID");
            this.Load += RestrictorDialogPlugIn_Load;
            this.ModeChanged += RestrictorDialogPlugIn_ModeChanging;
            this.RecordChecking += RestrictorDialogPlugIn_RecordChecking;

            //check if map is connected
            if (ProductInfo.CurrentlyRunning == Product.Map)
            {
                // The map select button can be enabled only inside AutoCAD Map.
                this.isMapConnect = true;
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
            
            // A product that is not found gives a null title, which is passed on to activation as
            // null.
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(curAssembly,
                productTitle, Resources.genModulName, false, false);
        }

        #endregion

        #region Form loading

        /// <summary>
        /// Each button is looked up only if the form contains it. The isExist flags record the
        /// result so that ModeChanged never touches a null button.
        /// </summary>
        private void RestrictorDialogPlugIn_Load(System.Object sender, System.EventArgs e)
        {
            //Load logger
            logger = LogManager.GetLogger(GetType());

            //Add postconnection customization by Coordinates
            dialogPlugInCoordinatesExtension.InitControls();

            //Add postconnection customization by Height
            dialogPlugInHeightExtension.InitControls();

            // check if element is available and assign
            if (!this.Dialog.Controls.Contains(RestrictorDialogPlugIn.btnMapSelectFeatureName))
            {
                // The form has no map select button, so every later use of it is skipped.
                this.isExistBtnMapSelectFeature = false;
            }
            else
            {
                this.isExistBtnMapSelectFeature = true;
                // Fetching through ApiItem with 'as' gives a Button wrapper, which allows the
                // image to be set and the click handler to be attached.
                this.btnMapSelectFeature = this.Dialog.Controls.ApiItem(RestrictorDialogPlugIn.btnMapSelectFeatureName) as Button;
                this.btnMapSelectFeature.Desktop.Image = TiffFactory.GetImage(TiffNames.PlusSelected, true);
                // Subscribe button events        
                this.btnMapSelectFeature.Click += btnMapSelectFeature_Click;
            }

            // check if element is available and assign
            if (!this.Dialog.Controls.Contains(RestrictorDialogPlugIn.btnShowFormFeatureName))
            {
                // The form has no show-form button, so every later use of it is skipped.
                this.isExistBtnShowFormFeature = false;
            }
            else
            {
                this.isExistBtnShowFormFeature = true;
                // As above: the button is fetched, given its icon and wired to its click handler.
                this.btnShowFormFeature = this.Dialog.Controls.ApiItem(RestrictorDialogPlugIn.btnShowFormFeatureName) as Button;
                this.btnShowFormFeature.Desktop.Image = TiffFactory.GetImage(TiffNames.Formular, true);
                // Subscribe button events
                this.btnShowFormFeature.Click += btnShowFormFeature_Click;
            }
        }

        #endregion

        #region Dialog Mode changing

        /// <summary>
        /// This event is fired after the mode of the dialog is changed.
        /// </summary>
        private void RestrictorDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            //Initial
            if (this.Dialog.Mode == DialogMode.Insert)
            {
                // In Insert mode the map select button follows the map connection, while the
                // show-form button is always enabled.
                if (this.isMapConnect)
                {
                    if (this.isExistBtnMapSelectFeature)
                    {
                        this.btnMapSelectFeature.Enabled = true;
                    }
                }
                else
                {
                    if (this.isExistBtnMapSelectFeature)
                    {
                        this.btnMapSelectFeature.Enabled = false;
                    }
                }

                if (this.isExistBtnShowFormFeature)
                {
                    this.btnShowFormFeature.Enabled = true;
                }
            }
            else
            {
                // Outside Insert mode both buttons are disabled, but only if they exist on the
                // form.
                if (this.isExistBtnMapSelectFeature)
                {
                    this.btnMapSelectFeature.Enabled = false;
                }
                if (this.isExistBtnShowFormFeature)
                {
                    this.btnShowFormFeature.Enabled = false;
                }
            }
        }

        #endregion

        #region Dialog data checks

        /// <summary>
        /// Validation of the values entered in the feature dialog for illogical or / and incorrect entries.
        /// </summary>
        /// <param name="sender">The object that the event handler is attached to.</param>
        /// <param name="e">The event arguments.</param>        
        private void RestrictorDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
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
                // Any failure during the designation check is caught and logged, so saving the
                // record is never blocked.
                try
                {
                    // check if designation exists
                    Control objDesignation = Dialog.Controls.Item("DESIGNATION");
                    // A form without a DESIGNATION control skips the check.
                    if (objDesignation != null)
                    {
                        // Set on an empty designation so that no duplicate query is run.
                        bool isDesignationInvalide = false;

                        // check if empty
                        if (objDesignation.ColumnValue.Equals(DBNull.Value))
                        {
                            e.AddWarning(objDesignation, Resources.genDesignationIsEmptyWarning);
                            isDesignationInvalide = true;
                        }
                        // Quotes are doubled in the filter, so A'B becomes 'A''B'. The record's
                        // own FID is excluded from the match.
                        if (!isDesignationInvalide)
                        {
                            //Check is designation already exists
                            string filter = "DESIGNATION = '" + Convert.ToString(objDesignation.ColumnValue).Replace("'", "''") + "'" + " and FID <> " + Dialog.Record.Fid();

                            Rows rows = Dialog.FeatureClass.GetFeatures(filter);

                            // A duplicate designation yields only a warning; the save is not
                            // refused.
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
                    // The exception is dropped; only the restrictor class name is logged.
                    logger.ErrorFormat(Resources.norlavan00100msg, "WW_PO_RE_RESTRICTOR");
                }
            }
        }

        #endregion

        #region Event for buttons

        /// <summary>
        /// Map select points for the location.
        /// </summary>
        private void btnMapSelectFeature_Click(object sender, EventArgs e)
        {
            // Unlike the outfall weir plug-in, this handler does not check for an existing record
            // before fetching the current feature.
            FormularMapSelectInteractions formularMapSelectLocation = new FormularMapSelectInteractions(Application, logger,
                Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));

            //Show map form
            formularMapSelectLocation.MapChooseWastewaterSitePoints(ColumnNames.FID_FEATURE);

            // The refresh shows the FID_FEATURE value written by the pick, and activating the
            // dialog returns focus from the map.
            Dialog.Refresh();
            Dialog.Activate();
        }

        /// <summary>
        /// Show the form of the location.
        /// </summary>
        private void btnShowFormFeature_Click(object sender, EventArgs e)
        {
            // The form to open is the one referenced through FID_FEATURE of the current record.
            FormularShowFormInteractions formularShowForm = new FormularShowFormInteractions(Application, logger);

            formularShowForm.OpenForm(Dialog.FeatureClass.Name, Dialog.Record.Fid(), ColumnNames.FID_FEATURE);
        }
        #endregion

    }
}//end namespace
