/*
 * Hooks a button named by $APIOPENFIDFEATURE, when the dialog has one, so that it opens the
 * feature a metadata object record points to. Load sets the button's image and click handler, and
 * mode changes enable it only in read-only mode. The click reads FID_FEATURE for the current
 * record and opens that feature's dialog.
 */
namespace BELDERIX.IM.Metadata.DialogPlugIns
{
    using BELDERIX.AC.API.AcUtils;
    using System;
    using System.Linq;
    using System.Reflection;
    using BELDERIX.IM.API.Licensing;
    using BELDERIX.IM.Metadata.Properties;
    using Autodesk.Map.IM.Config;
    using Autodesk.Map.IM.Forms;
    using BELDERIX.API.Core.Products;
    using Autodesk.Map.IM.Data;
    using log4net;
    using Product = Autodesk.Map.IM.Config.Product;
    using Autodesk.Map.IM.ImageResources.Tiff;

    public partial class MdObjectDialogPlugIn : DialogPlugIn
    {
        #region "Variablen"
        /* - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - */

        // Button
        private const string buttonOpenRelatedFeatureName                   = "$APIOPENFIDFEATURE";

        // Button
        private Autodesk.Map.IM.Forms.Button buttonOpenRelatedFeature;

        /// <summary>
        /// Set in the constructor from the runtime type; used only when opening the related feature
        /// fails.
        /// </summary>
        private ILog logger;

        /* - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - */
        #endregion  // " Variablen "



        #region "construktor"
        /* - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - */

        public MdObjectDialogPlugIn()
        {
            //Add your event handlers
            this.Load += new EventHandler(this.MdInfoDialogPlugIn_Load);
            this.ModeChanged += new EventHandler(this.MdInfoDialogPlugIn_ModeChanging);
            this.logger = LogManager.GetLogger(this.GetType());
        } //MdInfoDialogPlugIn

        /// <summary>
        /// Same license check as the metadata dialog plug-in: product name from the
        /// AssemblyProductAttribute, title from ProductManager, then activation of the module's
        /// license for this assembly.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = this.GetType().Assembly;
            string name = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string title = ProductManager.GetInstance().GetProductByName(name)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, title, Properties.Resources.genModulName, false, false);
        }

        private void MdInfoDialogPlugIn_Load(object sender, EventArgs e)
        {
            // Without the control the field stays null, so the image, the click wiring and the
            // mode handler's update are all skipped.
            if (IsControlOnDialog(buttonOpenRelatedFeatureName))
            {
                this.buttonOpenRelatedFeature = this.Dialog.Controls.ApiItem(buttonOpenRelatedFeatureName) as Autodesk.Map.IM.Forms.Button;

                if (this.buttonOpenRelatedFeature != null)
                {
                    // Sets the OpenObjectFlyin image from TiffFactory on the button's Desktop
                    // part.
                    this.buttonOpenRelatedFeature.Desktop.Image = TiffFactory.GetImage(TiffNames.OpenObjectFlyin, true, false);

                    this.buttonOpenRelatedFeature.Click += new EventHandler(this.BtnOpenRelatedFeature_Click);
                }
            }
        } //MdInfoDialogPlugIn_Load

        private void MdInfoDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            if (this.buttonOpenRelatedFeature != null)
            {
                // Enabled only while the dialog is read-only.
                this.buttonOpenRelatedFeature.Enabled = this.Dialog.Mode == DialogMode.ReadOnly;
            }
        } //MdInfoDialogPlugIn_ModeChanging

        private void BtnOpenRelatedFeature_Click(object sender, EventArgs e)
        {
            try
            {
                // Fetches the feature with the current record's FID from the dialog's feature
                // class and takes its FID_FEATURE attribute.
                Autodesk.Map.IM.Data.Attribute attrFidFeature = this.Dialog.FeatureClass.GetFeature(this.Dialog.Record.Fid()).Attributes["FID_FEATURE"];
                // A missing attribute or a null value means the object points to no feature; the
                // click then does nothing and shows no message.
                if ((attrFidFeature == null) || (attrFidFeature.IsDBNull == true))
                {
                    return;
                }

                // Opens the dialog of the referenced feature by its FID; for example, FID_FEATURE
                // = 1234 opens feature 1234.
                this.Document.OpenDialog(attrFidFeature.ValueLong);
            }
            catch (Exception ex)
            {
                // Failures reach the AutoCAD command line only when running in AutoCAD and are
                // always logged with the exception.
                if (ProductInfo.CurrentlyRunning == Product.AutoCAD)
                {
                    AcHelper.WriteMessage(Properties.Resources.MsgErrorOpeningMetadataObjects);
                }

                this.logger.Error(Properties.Resources.MsgErrorOpeningMetadataObjects, ex);
            }
        } //BtnOpenRelatedFeature_Click

        private bool IsControlOnDialog(string labelName)
        {
            return this.Dialog.Controls.Contains(labelName);
        } //IsControlOnDialog

        /* - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - */
        #endregion  // "construktor"
    } //MdInfoDialogPlugIn
} //BELDERIX.IM.Metadata.DialogPlugIns
