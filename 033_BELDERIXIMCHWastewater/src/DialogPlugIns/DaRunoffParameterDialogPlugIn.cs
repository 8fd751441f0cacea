/*
 * Wires two optional buttons on a runoff-parameter form that both work on the FID_DRAIN_AREA
 * attribute: one picks a drain area on the map and one opens its form. Load looks up each button
 * by its API name. Only a button that exists gets an image and a click handler, and a flag records
 * whether it exists. The ModeChanged handler enables the buttons in View mode and disables them in
 * every other mode. The flags guard every access, so a form without these controls leaves the
 * button fields null and untouched.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using static Autodesk.Map.IM.ImageResources.Desktop.Icons;
using Autodesk.Map.IM.ImageResources.Tiff;
using Autodesk.Map.IM.Settings.Desktop;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Wastewater.Controllers;
using log4net;
using static Autodesk.Map.IM.ImageResources.Tiff.TiffNames;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    public class DaRunoffParameterDialogPlugIn : DialogPlugIn
	{
        private ILog logger;

        private bool isMapConnect;

        //Name von dem Button zum Kartenselektieren
        private const string btnMapSelectFeatureName = "$WWMAPSELECTFEATURE";

        //Map Select
        private Button btnMapSelectFeature = null;
        /// <summary>
        /// Set in Load; the mode handler checks it before using btnMapSelectFeature, which stays
        /// null when the form has no such control.
        /// </summary>
        private bool isExistBtnMapSelectFeature = false;

        //Name von dem Button Formular anzeigen
        private const string btnShowFormFeatureName = "$WWSHOWFORMFEATURE";

        //Show Form
        private Button btnShowFormFeature = null;
        /// <summary>
        /// Same guard for btnShowFormFeature.
        /// </summary>
        private bool isExistBtnShowFormFeature = false;

        public DaRunoffParameterDialogPlugIn()
		{
			// Registering the plugins events
			Load += DaRunoffParameterDialogPlugIn_Load;
            ModeChanged += DaRunoffParameterDialogPlugIn_ModeChanging;

            if (ProductInfo.CurrentlyRunning == Product.IM_MAP)
            {
                isMapConnect = true;
            }
        }

        /// <summary>
        /// Looks up the product title from the assembly's AssemblyProductAttribute, which is null
        /// when no matching product exists, and returns the result of activating the license for
        /// this module.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            // Determine the license info of the product currently used
            Assembly moduleAssembly = GetType().Assembly;
            string assemblyProduct = moduleAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault()
                .Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(assemblyProduct)?.Title;

            // Check and activate the license
            return LicenseManager.GetInstance().ActivateLicenseV4(moduleAssembly, productTitle,
                Properties.Resources.genModulName);
        }

        private void DaRunoffParameterDialogPlugIn_Load(object sender, System.EventArgs e)
        {
            // Each button is set up only when Dialog.Controls contains its API name; otherwise its
            // flag stays false and no handler is attached.
            logger = LogManager.GetLogger(GetType());

            //BtnMapSelectFeature (Button zum Kartenauswählen)
            if (!Dialog.Controls.Contains(btnMapSelectFeatureName))
            {
                isExistBtnMapSelectFeature = false;
            }
            else
            {
                isExistBtnMapSelectFeature = true;

                this.btnMapSelectFeature = Dialog.Controls.ApiItem(btnMapSelectFeatureName) as Button;
                btnMapSelectFeature.Desktop.Image = TiffFactory.GetImage(bmp_041, true, false);
                btnMapSelectFeature.Click += btnMapSelectFeature_Click;
            }

            //BtnShowFormFeature (Button zum Anzeigen des Formulars)
            if (!Dialog.Controls.Contains(btnShowFormFeatureName))
            {
                isExistBtnShowFormFeature = false;
            }
            else
            {
                isExistBtnShowFormFeature = true;

                this.btnShowFormFeature = Dialog.Controls.ApiItem(btnShowFormFeatureName) as Button;
                btnShowFormFeature.Desktop.Image = TiffFactory.GetImage(bmp_151, true, false);
                btnShowFormFeature.Click += btnShowFormFeature_Click;
            }
        }

        /// <summary>
        /// In View mode, the show-form button is enabled, and the map-select button is enabled only
        /// under IM_MAP. For example, View mode outside IM_MAP leaves map-select disabled and
        /// show-form enabled. In any other mode both buttons are disabled.
        /// </summary>
        private void DaRunoffParameterDialogPlugIn_ModeChanging(object sender, System.EventArgs e)
        {
            if (Dialog.Mode == DialogMode.View)
            {
                if (isMapConnect)
                {
                    if (isExistBtnMapSelectFeature)
                    {
                        btnMapSelectFeature.Enabled = true;
                    }
                }
                else
                {
                    if (isExistBtnMapSelectFeature)
                    {
                        btnMapSelectFeature.Enabled = false;
                    }
                }

                if (isExistBtnShowFormFeature)
                {
                    btnShowFormFeature.Enabled = true;
                }
            }
            else
            {
                if (isExistBtnMapSelectFeature)
                {
                    btnMapSelectFeature.Enabled = false;
                }

                if (isExistBtnShowFormFeature)
                {
                    btnShowFormFeature.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Eventhandler MapSelect Button
        /// </summary>
        private void btnMapSelectFeature_Click(object sender, System.EventArgs e)
        {
            // Loads the current record's feature and restricts the map choice to drain areas for
            // FID_DRAIN_AREA, then refreshes the dialog to show the chosen value and activates it.
            var formularMapSelectInteractions = new FormularMapSelectInteractions(
                Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            formularMapSelectInteractions.MapChooseOnlyDrainArea("FID_DRAIN_AREA");
            Dialog.Refresh();
            Dialog.Activate();
        }

        /// <summary>
        /// Eventhandler ShowForm Button
        /// </summary>
        private void btnShowFormFeature_Click(object sender, System.EventArgs e)
        {
            // Opens the form of the drain area referenced by FID_DRAIN_AREA on the current record.
            var formularShowFormInteractions = new FormularShowFormInteractions(Application, logger);
            formularShowFormInteractions.OpenForm(Dialog.FeatureClass.Name, Dialog.Record.Fid(), "FID_DRAIN_AREA");
        }
    }
}
