using System;
using System.Linq;
using System.Reflection;

using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;

using BELDERIX.IM.CH.Wastewater;

using log4net;
using BELDERIX.IM.CH.Wastewater.Controllers;

using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Utilities;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.ImageResources.Tiff;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    /// <summary>
    /// enhancement of other DialogPlugIn's
    /// add formular button to all si solids retention tables
    /// </summary>
    public  sealed class SiSolidsRetentionDialogPlugIn : DialogPlugIn
    {
        private ILog logger;
        // flag whether BELDERIX.IM connected with mapcad
        private bool isMapConnect = false;
        // button for map selecting feature
        private const string btnMapSelectFeatureName = "$WWMAPSELECTFEATURE";
        private Button btnMapSelectFeature = null;
        // flag whether exist map selecting button
        private bool isExistBtnMapSelectFeature = false;
        // button for showing form dialog
        private const string btnShowFormFeatureName = "$WWSHOWFORMFEATURE";
        private Button btnShowFormFeature = null;
        // flag whether exist form showing button
        private bool isExistBtnShowFormFeature = false;

        /// <summary>
        /// Construtor
        /// </summary>
        public SiSolidsRetentionDialogPlugIn()
        {
            this.Load += new EventHandler(PlugIn_Load);
            this.ModeChanged += new EventHandler(PlugIn_ModeChanging);
            // 确定地图系统是否连接
            if (ProductInfo.CurrentlyRunning == Product.MapCAD)
            {
                this.isMapConnect = true;
            }
        }
        /// <summary>
        /// Check if the license is activated
        /// </summary>
        /// <returns>Return true if the license is activated, otherwise return false</returns>
        public sealed override bool LicenseAvailable()
        {
            System.Reflection.Assembly startupAssembly = this.GetType().Assembly;
            string assemblyProductName = startupAssembly.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            string productName = ProductManager.GetInstance().GetProductByName(assemblyProductName)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(startupAssembly, productName,
                Properties.Resources.genModulName, false, false);
        }
        /// <summary>
        /// form load
        /// </summary>
        private void PlugIn_Load(object sender, EventArgs e)
        {
            logger = LogManager.GetLogger(this.GetType());
            // prepare map selecting
            if (!Dialog.Controls.Contains(btnMapSelectFeatureName))
            {
                // API-dialog does not have specific button
                this.isExistBtnMapSelectFeature = false;
            }
            else
            {
                this.isExistBtnMapSelectFeature = true;
                // get button control
                this.btnMapSelectFeature = Dialog.Controls.ApiItem(btnMapSelectFeatureName) as Button;
                // set image
                this.btnMapSelectFeature.Desktop.Image = TiffFactory.GetImage(TiffNames.Button_SelectCoordinateFromMap, true, false);
                this.btnMapSelectFeature.Click += new EventHandler(this.BtnMapSelectFeature_Click);
            }

            // prepare showing form
            if (!this.Dialog.Controls.Contains(btnShowFormFeatureName))
            {
                // not exist
                this.isExistBtnShowFormFeature = false;
            }
            else
            {
                // exist
                this.isExistBtnShowFormFeature = true;
                // get contorl btn
                this.btnShowFormFeature = this.Dialog.Controls.ApiItem(btnShowFormFeatureName) as Button;
                // set image
                this.btnShowFormFeature.Desktop.Image = TiffFactory.GetImage(TiffNames.Settings_16, true, false);
                this.btnShowFormFeature.Click += new EventHandler(this.BtnShowFormFeature_Click);
            }
        }
        /// <summary>
        /// Design form enable states 设计窗体的状态
        /// </summary>
        private void PlugIn_ModeChanging(object sender, EventArgs e)
        {
            // View mode enables the buttons and every other mode disables them.
            switch (Dialog.Mode)
            {
                case DialogMode.View:
                    //  view mode, enable map selecting if connected with map, enable form showing
                    //  change map selecting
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

                    // change form showing
                    if (this.isExistBtnShowFormFeature)
                    {
                        this.btnShowFormFeature.Enabled = true;
                    }
                    break;

                default:
                    // other modes, disable map selecting and form showing
                    // change map selecting
                    if (this.isExistBtnMapSelectFeature)
                    {
                        this.btnMapSelectFeature.Enabled = false;
                    }

                    // change form showing
                    if (this.isExistBtnShowFormFeature)
                    {
                        this.btnShowFormFeature.Enabled = false;
                    }
                    break;
            }
        }
        /// <summary>
        /// BtnMapSelectFeature_Click method implementation
        /// </summary>
        private void BtnMapSelectFeature_Click(object sender, EventArgs args)
        {
            // The record's feature is handed over so that the chosen site's fid is written into
            // its FID_FEATURE attribute.
            FormularMapSelectInteractions mapSelect = new FormularMapSelectInteractions(this.Application, logger, this.Dialog.FeatureClass, this.Dialog.FeatureClass.GetFeature(this.Dialog.Record.Fid()));
            // A solids-retention record links to a wastewater site, so a site is picked rather
            // than a feature of this record's own class.
            mapSelect.MapChooseWastewaterSite("FID_FEATURE");
            // Refresh shows the new link; Activate brings the dialog back to the front after the
            // map had focus.
            this.Dialog.Refresh();
            this.Dialog.Activate();
        }

        /// <summary>
        /// BtnShowFormFeature_Click method implementation
        /// </summary>
        private void BtnShowFormFeature_Click(object sender, EventArgs args)
        {
            FormularShowFormInteractions showForm = new FormularShowFormInteractions(this.Application, logger);
            // The form that opens belongs to the feature whose fid is stored in FID_FEATURE.
            showForm.OpenForm(this.Dialog.FeatureClass.Name, this.Dialog.Record.Fid(), "FID_FEATURE");
        }
    }
}
