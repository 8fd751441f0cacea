/*
 * Adds two optional buttons to a feature dialog: one picks wastewater node elements on the map for
 * the current feature, and the other opens a form for that feature. During Load each button is
 * found by control name, given an icon and a click handler, and a flag records that it exists.
 * During ModeChanged those flags, together with the platform flag fixed in the constructor, set
 * each button's enabled state. LicenseAvailable requires a license for this assembly's product.
 */
using System;
using System.Linq;
using System.Reflection;

using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.ImageResources.Tiff;

using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Wastewater.Controllers;
using BELDERIX.IM.CH.Wastewater.Properties;

using log4net;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    public class CnReservoirDialogPlugIn : DialogPlugIn
    {
        #region Private constants

        /// <summary>
        /// Names of the optional dialog controls; if one is not in the dialog, the plug-in does
        /// nothing for that button.
        /// </summary>
        private const string btnMapSelectFeatureName = "$WWMAPSELECTFEATURE";
        private const string btnShowFormFeatureName = "$WWSHOWFORMFEATURE";

        #endregion

        #region Private fields

        private ILog logger;
        private Button btnMapSelectFeature;
        /// <summary>
        /// Set by Load only when the control exists; ModeChanged guards each btnMapSelectFeature
        /// access with it, so a missing button is never touched.
        /// </summary>
        private bool isExistBtnMapSelectFeature;
        /// <summary>
        /// Computed once in the constructor from the running platform; only under MapConnect may
        /// the map-select button be enabled in display mode.
        /// </summary>
        private bool isMapConnect;
        private Button btnShowFormFeature;
        private bool isExistBtnShowFormFeature;

        #endregion

        #region Public constructors

        public CnReservoirDialogPlugIn()
        {
            // ModeChanged drives the enabled state, so the buttons only change state once the
            // dialog switches mode.
            this.Load += this.CnReservoirDialogPlugIn_Load;
            this.ModeChanged += this.CnReservoirDialogPlugIn_ModeChanging;

            // Legt fest, ob die Programmierschnittstelle mit der aktuellen Plattform kompatibel ist.
            if (ProductInfo.CurrentlyRunning == Product.MapConnect)
            {
                this.isMapConnect = true;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Uses this assembly's AssemblyProductAttribute to find the product name, then its title,
        /// which is null for an unknown product. It then calls ActivateLicenseV4 with both trailing
        /// flags false; the document plug-in passes true for both.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly asm = base.GetType().Assembly;

            string moduleProductName = asm.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string modulTitle = ProductManager.GetInstance().GetProductByName(moduleProductName)?.Title;

            bool activateLicense = LicenseManager.GetInstance().ActivateLicenseV4(asm, modulTitle,
                Properties.Resources.genModulName, false, false);
            return activateLicense;
        }

        #endregion

        #region Private methods

        private void CnReservoirDialogPlugIn_Load(object sender, EventArgs e)
        {
            // Both click handlers use this logger and are attached only after this line, so it is
            // always set before a click.
            this.logger = LogManager.GetLogger(base.GetType());

            if (!this.Dialog.Controls.Contains(btnMapSelectFeatureName))
            {
                this.isExistBtnMapSelectFeature = false;
            }
            else
            {
                this.isExistBtnMapSelectFeature = true;
                this.btnMapSelectFeature = this.Dialog.Controls.ApiItem(btnMapSelectFeatureName) as Button;
                this.btnMapSelectFeature.Desktop.Image = TiffFactory.GetImage(TiffNames.Select, true, false);
                this.btnMapSelectFeature.Click += btnMapSelectFeature_Click;
            }

            if (!this.Dialog.Controls.Contains(btnShowFormFeatureName))
            {
                this.isExistBtnShowFormFeature = false;
            }
            else
            {
                this.isExistBtnShowFormFeature = true;
                this.btnShowFormFeature = this.Dialog.Controls.ApiItem(btnShowFormFeatureName) as Button;
                this.btnShowFormFeature.Desktop.Image = TiffFactory.GetImage(TiffNames.Zoom, true, false);
                this.btnShowFormFeature.Click += btnShowFormFeature_Click;
            }
        }

        /// <summary>
        /// Display mode enables the show-form button, and the map-select button only on MapConnect.
        /// Every other mode disables both. Before Load, the flags are false, so this handler does
        /// nothing.
        /// </summary>
        private void CnReservoirDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            if (this.Dialog.Mode == DialogMode.Display)
            {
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
        /// Creates the map-select helper from the application, the logger, the feature class and
        /// the feature retrieved via the current record's Fid, then starts the node-element choice
        /// under FID_FEATURE, the name the show-form handler also passes.
        /// </summary>
        private void btnMapSelectFeature_Click(object sender, EventArgs e)
        {
            FormularMapSelectInteractions fmsi = new FormularMapSelectInteractions(base.Application, this.logger,
                base.Dialog.FeatureClass, base.Dialog.FeatureClass.GetFeature(base.Dialog.Record.Fid()));

            fmsi.MapChooseWastewaterNodeElements("FID_FEATURE");

            //refresh map selection indicator
            base.Dialog.Refresh();
            // Activation follows the refresh, so the dialog returns showing its current state.
            base.Dialog.Activate();
        }

        private void btnShowFormFeature_Click(object sender, EventArgs e)
        {
            // The record is identified to the form helper by the feature class name and the
            // current record's Fid.
            FormularShowFormInteractions showFormInteractions = new FormularShowFormInteractions(base.Application, this.logger);

            showFormInteractions.OpenForm(base.Dialog.FeatureClass.Name, base.Dialog.Record.Fid(), "FID_FEATURE");
        }

        #endregion
    }
}
