/*
 * Adds two optional buttons to the site-access dialog: one to choose a wastewater site on the map
 * and one to open the form of the feature linked through FID_FEATURE. Load finds each button by
 * control name, sets its icon and wires its click; a flag records whether it was found, and the
 * mode handler checks it. In Display mode the map button is enabled only when running under
 * MapConnect, while the show-form button is enabled in Display mode on any product. In every other
 * mode both buttons are disabled.
 */
namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    #region using

    using Autodesk.Map.IM.Forms;
    using log4net;
    using System;
    using System.Linq;
    using System.Reflection;
    using BELDERIX.IM.API.Licensing;
    using BELDERIX.IM.CH.Wastewater.Controllers;
    using Autodesk.Map.IM.Config;
    using BELDERIX.API.Core.Products;
    using Autodesk.Map.IM.ImageResources.Tiff;
    using Product = Autodesk.Map.IM.Config.Product;
    #endregion using

    public class SiAccessDialogPlugIn : DialogPlugIn
    {
        #region Constructor

        /// <summary>
        /// MapConnect is detected once here; the mode handler reads the flag each time the mode
        /// changes.
        /// </summary>
        public SiAccessDialogPlugIn()
        {
            Load += this.SiAccessDialogPlugIn_Load;

            ModeChanged += SiAccessDialogPlugIn_ModeChanging;
            if (ProductInfo.CurrentlyRunning == Product.Mapconnect)
            {
                isMapConnect = true;
            }
        }

        /// <summary>
        /// Returns whether LicenseManager activates a licence for this assembly, using the product
        /// title that ProductManager finds for the assembly's product name, or null when none
        /// matches.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var product = ((AssemblyProductAttribute[])assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), true)).FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(product)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, BELDERIX.IM.CH.Wastewater.Properties.Resources.genModulName, false, false);
        }

        private void SiAccessDialogPlugIn_Load(object sender, EventArgs e)
        {
            // The logger is created on Load rather than in the constructor; the click handlers use
            // it and are only wired further down in this method.
            this.logger = LogManager.GetLogger(GetType());
            // Contains is checked before ApiItem so a layout without this control leaves the
            // button unused instead of failing.
            if (!this.Dialog.Controls.Contains(btnMapSelectFeatureName))
            {
                this.isExistBtnMapSelectFeature = false;
            }
            else
            {
                this.isExistBtnMapSelectFeature = true;
                this.btnMapSelectFeature = this.Dialog.Controls.ApiItem(btnMapSelectFeatureName) as Button;
                btnMapSelectFeature.Desktop.Image = TiffFactory.GetImage(TiffNames.ICO_MAPSENDSELECTSET, true);
                this.btnMapSelectFeature.Click += BtnMapSelectFeature_Click;
            }

            if (!this.Dialog.Controls.Contains(btnShowFormFeatureName))
            {
                this.isExistBtnShowFormFeature = false;
            }
            else
            {
                this.isExistBtnShowFormFeature = true;
                this.btnShowFormFeature = this.Dialog.Controls.ApiItem(btnShowFormFeatureName) as Button;
                btnShowFormFeature.Desktop.Image = TiffFactory.GetImage(TiffNames.Ikon19_Zoom_Window_16x16x24, true);
                this.btnShowFormFeature.Click += BtnShowFormFeature_Click;
            }
        }

        /// <summary>
        /// Example: in Display mode on a product other than MapConnect, the map button is disabled
        /// and the show-form button is enabled; outside Display mode both are disabled.
        /// </summary>
        private void SiAccessDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            if (Dialog.Mode == DialogMode.Display)
            {
                if (isMapConnect)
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
        #endregion Constructor

        #region MapSelectFeature

        private void BtnMapSelectFeature_Click(object sender, EventArgs e)
        {
            // The helper gets the application, the dialog's feature class and the current feature,
            // looked up by the record's fid.
            FormularMapSelectInteractions formularActuator =
                new FormularMapSelectInteractions(this.Application, this.logger, this.Dialog.FeatureClass,
                this.Dialog.FeatureClass.GetFeature(this.Dialog.Record.Fid()));
            // After the map choice, the dialog is refreshed and activated again so it shows the
            // updated record in front.
            formularActuator.MapChooseWastewaterSite("FID_FEATURE");
            this.Dialog.Refresh();
            this.Dialog.Activate();
        }

        #endregion MapSelectFeature

        #region ShowFormFeature

        private void BtnShowFormFeature_Click(object sender, EventArgs e)
        {
            // Opens a form for the current record's fid in this feature class, passing the
            // FID_FEATURE column to the helper.
            FormularShowFormInteractions formInteractions = new FormularShowFormInteractions(this.Application, this.logger);
            formInteractions.OpenForm(this.Dialog.FeatureClass.Name, Dialog.Record.Fid(), "FID_FEATURE");
        }

        #endregion ShowFormFeature

        #region Variables

        private ILog logger;
        private bool isMapConnect;
        //---------------------------------------------------------------------
        private const string btnMapSelectFeatureName = "$WWMAPSELECTFEATURE";
        private Button btnMapSelectFeature;
        private bool isExistBtnMapSelectFeature;
        //---------------------------------------------------------------------
        private const string btnShowFormFeatureName = "$WWSHOWFORMFEATURE";
        private Button btnShowFormFeature;
        private bool isExistBtnShowFormFeature;
        //---------------------------------------------------------------------

        #endregion Variables
    }
}
