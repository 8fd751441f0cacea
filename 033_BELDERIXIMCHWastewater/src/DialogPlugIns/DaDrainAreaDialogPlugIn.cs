/*
 * Extends a drain-area form with seven pairs of API buttons, one pair per link attribute: feature,
 * plan, Rw, Rw plan, Ds, Ds Rw and section. In each pair, one button picks the linked object on
 * the map and the other opens that object's form. The constructor hooks Load and Unload and
 * records in isMapConnect whether the running product is IM_MAP; that flag is handed to every
 * button. Load creates the logger and then the fourteen buttons, and keeps them in apiButtons
 * until Unload releases them. Each handler only fixes an attribute name and delegates to
 * MapSelectFeature or ShowFormFromAttribut.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using static Autodesk.Map.IM.ImageResources.Desktop.Icons;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Wastewater.Controllers;
using BELDERIX.IM.CH.Wastewater.Functions;
using log4net;
using BELDERIX.IM.API.Forms;
using static Autodesk.Map.IM.ImageResources.Tiff.TiffNames;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    public class DaDrainAreaDialogPlugIn : DialogPlugIn
	{
        //Buttons Draw Area Map

        //Feature
        private const string btnMapSelectFeatureName = "$WWMAPSELECTFEATURE";
        /// <summary>
        /// Each constant is the API control name of a button on the form; CreateAndAddApiButtons
        /// pairs each name with the handler for one FID attribute.
        /// </summary>
        private const string btnShowFormFeatureName = "$WWSHOWFORMFEATURE";

        //FeaturePlan
        private const string btnMapSelectFeaturePlanName = "$WWMAPSELECTFEATUREPLAN";
        private const string btnShowFormFeaturePlanName = "$WWSHOWFORMFEATUREPLAN";

        //FeatureRw
        private const string btnMapSelectFeatureRwName = "$WWMAPSELECTFEATURERW";
        private const string btnShowFormFeatureRwName = "$WWSHOWFORMFEATURERW";

        //FeatureRwPlan
        private const string btnMapSelectFeatureRwPlanName = "$WWMAPSELECTFEATURERWPLAN";
        private const string btnShowFormFeatureRwPlanName = "$WWSHOWFORMFEATURERWPLAN";

        //FeatureDs
        private const string btnMapSelectFeatureDsName = "$WWMAPSELECTFEATUREDS";
        private const string btnShowFormFeatureDsName = "$WWSHOWFORMFEATUREDS";

        //FeatureDsRw
        private const string btnMapSelectFeatureDsRwName = "$WWMAPSELECTFEATURERWDS";
        private const string btnShowFormFeatureDsRwName = "$WWSHOWFORMFEATURERWDS";

        //Section
        private const string btnMapSelectSectionName = "$WWMAPSELECTSECTION";
        private const string btnShowFormSectionName = "$WWSHOWFORMSECTION";

        /// <summary>
        /// Assigned only in Load, so the click handlers that pass it on rely on Load having run
        /// first.
        /// </summary>
        private ILog logger;
        /// <summary>
        /// True only when ProductInfo.CurrentlyRunning is IM_MAP; passed unchanged to
        /// DefaultApiControlButton.Create for every button.
        /// </summary>
        private bool isMapConnect;
        /// <summary>
        /// Holds every button created in Load, so that Unload can release them all together.
        /// </summary>
        private List<IDisposable> apiButtons = new List<IDisposable>();

        public DaDrainAreaDialogPlugIn()
		{
			// Registering the plugins events
			Load += DaDrainAreaDialogPlugIn_Load;
            Unload += DaDrainAreaDialogPlugIn_Unload;

            if (ProductInfo.CurrentlyRunning == Product.IM_MAP)
            {
                this.isMapConnect = true;
            }
        }

        /// <summary>
        /// Reads the product name from the assembly's AssemblyProductAttribute and looks up its
        /// title, which is null when no product of that name is known. It then returns the result
        /// of activating the license for this assembly under the module name from resources.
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

        /// <summary>
        /// The logger is created before the buttons so that it is already set when their handlers
        /// are wired.
        /// </summary>
        private void DaDrainAreaDialogPlugIn_Load(object sender, System.EventArgs e)
        {
            logger = LogManager.GetLogger(GetType());

            CreateAndAddApiButtons();
        }

        /// <summary>
        /// Releases the buttons created in Load through ApiButtonsListHelper and empties the list,
        /// so a later Load does not add to stale entries.
        /// </summary>
        private void DaDrainAreaDialogPlugIn_Unload(object sender, EventArgs e)
        {
            ApiButtonsListHelper.ClearWithItemDisposal(apiButtons);
        }

        /// <summary>
        /// Creates the buttons in pairs, map-select first and show-form second, for feature, plan,
        /// Rw, Rw plan, Ds, Ds Rw and section.
        /// </summary>
        private void CreateAndAddApiButtons()
        {
            AddApiButton(CreateMapSelectButton(btnMapSelectFeatureName, BtnMapSelectFeature_Click));
            AddApiButton(CreateShowFormButton(btnShowFormFeatureName, BtnShowFormFeature_Click));
            
            AddApiButton(CreateMapSelectButton(btnMapSelectFeaturePlanName, BtnMapSelectFeaturePlan_Click));
            AddApiButton(CreateShowFormButton(btnShowFormFeaturePlanName, BtnShowFormFeaturePlan_Click));
            
            AddApiButton(CreateMapSelectButton(btnMapSelectFeatureRwName, BtnMapSelectFeatureRw_Click));
            AddApiButton(CreateShowFormButton(btnShowFormFeatureRwName, BtnShowFormFeatureRw_Click));
            
            AddApiButton(CreateMapSelectButton(btnMapSelectFeatureRwPlanName, BtnMapSelectFeatureRwPlan_Click));
            AddApiButton(CreateShowFormButton(btnShowFormFeatureRwPlanName, BtnShowFormFeatureRwPlan_Click));
            
            AddApiButton(CreateMapSelectButton(btnMapSelectFeatureDsName, BtnMapSelectFeatureDs_Click));
            AddApiButton(CreateShowFormButton(btnShowFormFeatureDsName, BtnShowFormFeatureDs_Click));
            
            AddApiButton(CreateMapSelectButton(btnMapSelectFeatureDsRwName, BtnMapSelectFeatureDsRw_Click));
            AddApiButton(CreateShowFormButton(btnShowFormFeatureDsRwName, BtnShowFormFeatureDsRw_Click));
            
            AddApiButton(CreateMapSelectButton(btnMapSelectSectionName, BtnMapSelectFeatureSection_Click));
            AddApiButton(CreateShowFormButton(btnShowFormSectionName, BtnShowFormFeatureSection_Click));
        }

        /// <summary>
        /// A null result from DefaultApiControlButton.Create is skipped, so apiButtons holds only
        /// buttons that were actually created.
        /// </summary>
        private void AddApiButton(DefaultApiControlButton createdButton)
        {
            if (createdButton is null)
            {
                return;
            }

            apiButtons.Add(createdButton);
        }

        private DefaultApiControlButton CreateMapSelectButton(string apiCtrlName, Action<object, EventArgs> clickEvent)
        {
            // Every map-select button gets the TIFF image bmp_041 and two empty strings, together
            // with isMapConnect, the dialog and its click handler.
            return DefaultApiControlButton.Create(apiCtrlName, TiffFactory.GetImage(TiffNames.bmp_041, true, true), string.Empty, string.Empty, isMapConnect, Dialog, clickEvent);
        } 

        private DefaultApiControlButton CreateShowFormButton(string apiCtrlName, Action<object, EventArgs> clickEvent) 
        { 
            // Show-form buttons differ from map-select buttons only in their icon, Attributes16
            // converted to a bitmap.
            return DefaultApiControlButton.Create(apiCtrlName, Attributes16.ToBitmap(), string.Empty, string.Empty, isMapConnect, Dialog, clickEvent); 
        }

        #region MapSelect Eventhandler

        /// <summary>
        /// Each map-select handler passes one fixed FID attribute name to MapSelectFeature; for
        /// example, the Rw plan button passes FID_FEATURE_RW_P.
        /// </summary>
        private void BtnMapSelectFeature_Click(object sender, EventArgs e)
        {
            MapSelectFeature("FID_FEATURE");
        }

        private void BtnMapSelectFeaturePlan_Click(object sender, EventArgs e)
        {
            MapSelectFeature("FID_FEATURE_P");
        }

        private void BtnMapSelectFeatureRw_Click(object sender, EventArgs e)
        {
            MapSelectFeature("FID_FEATURE_RW");
        }

        private void BtnMapSelectFeatureRwPlan_Click(object sender, EventArgs e)
        {
            MapSelectFeature("FID_FEATURE_RW_P");
        }

        private void BtnMapSelectFeatureDs_Click(object sender, EventArgs e)
        {
            MapSelectFeature("FID_FEATURE_DS");
        }

        private void BtnMapSelectFeatureDsRw_Click(object sender, EventArgs e)
        {
            MapSelectFeature("FID_FEATURE_RW_DS");
        }

        /// <summary>
        /// Loads the feature for the current record's FID from the dialog's feature class and lets
        /// MapChooseForDrainArea fill the named attribute. The dialog is then refreshed, so it
        /// shows the new value, and activated.
        /// </summary>
        private void MapSelectFeature(string attributName)
        {
            var formularMapSelectInteractions = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass,
                Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            formularMapSelectInteractions.MapChooseForDrainArea(attributName);
            Dialog.Refresh();
            Dialog.Activate();
        }

        /// <summary>
        /// Same steps as MapSelectFeature, but it calls MapChooseOnlySection for FID_SECTION.
        /// </summary>
        private void BtnMapSelectFeatureSection_Click(object sender, EventArgs e)
        {
            var formularMapSelectInteractions = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass,
                Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            formularMapSelectInteractions.MapChooseOnlySection("FID_SECTION");
            Dialog.Refresh();
            Dialog.Activate();
        }

        #endregion

        #region ShowForm Eventhandler

        /// <summary>
        /// Each show-form handler passes its attribute name to ShowFormFromAttribut; the section
        /// pair uses FID_SECTION here as well.
        /// </summary>
        private void BtnShowFormFeature_Click(object sender, EventArgs e)
        {
            ShowFormFromAttribut("FID_FEATURE");
        }

        private void BtnShowFormFeaturePlan_Click(object sender, EventArgs e)
        {
            ShowFormFromAttribut("FID_FEATURE_P");
        }

        private void BtnShowFormFeatureRw_Click(object sender, EventArgs e)
        {
            ShowFormFromAttribut("FID_FEATURE_RW");
        }

        private void BtnShowFormFeatureRwPlan_Click(object sender, EventArgs e)
        {
            ShowFormFromAttribut("FID_FEATURE_RW_P");
        }

        private void BtnShowFormFeatureDs_Click(object sender, EventArgs e)
        {
            ShowFormFromAttribut("FID_FEATURE_DS");
        }

        private void BtnShowFormFeatureDsRw_Click(object sender, EventArgs e)
        {
            ShowFormFromAttribut("FID_FEATURE_RW_DS");
        }

        private void BtnShowFormFeatureSection_Click(object sender, EventArgs e)
        {
            ShowFormFromAttribut("FID_SECTION");
        }

        /// <summary>
        /// Opens the form of the object referenced by the attribute, identified by the dialog's
        /// feature class name and the current record's FID.
        /// </summary>
        private void ShowFormFromAttribut(string attributName)
        {
            var formularShowFormInteractions = new FormularShowFormInteractions(Application, logger);
            formularShowFormInteractions.OpenForm(Dialog.FeatureClass.Name, Dialog.Record.Fid(), attributName);
        }

        #endregion
    }
}
