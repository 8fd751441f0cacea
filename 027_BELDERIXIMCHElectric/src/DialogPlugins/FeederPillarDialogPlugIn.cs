/*
 * Checks feeder pillar attributes against the EL_FEEDER_PILLAR_MODEL class and shows coordinates
 * through an extension bound to EL_STR_POINT. The constructor fixes the checker settings, creates
 * the extension and hooks Load and RecordChecking. Load creates the logger, loads the checker and
 * lets the extension set up its controls. Each RecordChecking event runs the model check and then
 * reloads the extension's label, so both handlers rely on Load having run first.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.DialogPlugins;
using BELDERIX.IM.CH.Electric.Properties;
using log4net;
using System;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Electric.DialogPlugIns
{
    public sealed class FeederPillarDialogPlugIn : DialogPlugIn, IModelDialogPlugin
    {
        /// <summary>
        /// Loaded once in FeederPillar_Load and run on every RecordChecking event.
        /// </summary>
        private readonly ModelAttributesChecker modelAttributesChecker =
            new ModelAttributesChecker();
        /// <summary>
        /// Created in the constructor so it exists before Load calls InitControls.
        /// </summary>
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;
        public ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }

        private ILog logger;
        /// <summary>
        /// Null until FeederPillar_Load has run.
        /// </summary>
        public ILog Logger => logger;

        public FeederPillarDialogPlugIn()
        {
            ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings(
                modelFeatureClassName: "EL_FEEDER_PILLAR",
                modelAttributesFeatureClassName: "EL_FEEDER_PILLAR_MODEL",
                ignoreAttributeNames: ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);

            // Unlike the feeder, this extension is bound to EL_STR_POINT.
            dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(
                this, "EL_STR_POINT", "FID_ATTR", "FID");

            Load += FeederPillar_Load;
            RecordChecking += FeederPillar_RecordChecking;
        }

        public sealed override bool LicenseAvailable()
        {
            // The product name from the AssemblyProductAttribute is mapped to a localized title,
            // which is null for an unknown product, and the activation result is returned.
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productNameLocalized = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productNameLocalized, Resources.genModulName);
        }

        private void FeederPillar_Load(object sender, EventArgs e)
        {
            logger = LogManager.GetLogger(GetType());

            // The checker is loaded before the extension sets up its controls.
            this.modelAttributesChecker.Load(this);
            dialogPlugInCoordinatesExtension.InitControls();
        }

        private void FeederPillar_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // The check runs before the label reload on every record check.
            modelAttributesChecker.Check(this, sender, e);
            dialogPlugInCoordinatesExtension.ReloadLabel();
        }
    }
}
