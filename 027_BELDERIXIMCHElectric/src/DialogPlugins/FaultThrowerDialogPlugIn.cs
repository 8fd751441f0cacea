/*
 * Checks fault thrower attributes against their model class and keeps a coordinates label up to
 * date. The constructor fixes the checker settings, creates the coordinates extension for this
 * plugin and hooks the form events. Load then creates the logger, loads the checker and has the
 * extension set up its controls. Each later RecordChecking event runs the check and then lets the
 * extension reload its label, so the extension depends on Load having run first.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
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
    /// <summary>
    /// Edit-form add-in for fault throwers: checks attributes against EL_FAULT_THROWER_MODEL and
    /// shows the coordinates of the point.
    /// </summary>
    public sealed class FaultThrowerDialogPlugIn : DialogPlugIn, IModelDialogPlugin
    {
        /// <summary>
        /// Loaded once in FaultThrower_Load and run on every RecordChecking event.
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
        /// Null until FaultThrower_Load has run.
        /// </summary>
        public ILog Logger => logger;

        public FaultThrowerDialogPlugIn()
        {
            this.ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings(
                modelFeatureClassName: "EL_FAULT_THROWER",
                modelAttributesFeatureClassName: "EL_FAULT_THROWER_MODEL",
                ignoreAttributeNames: ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);

            this.dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(
                this, "EL_POINT", "FID_ATTR", "FID");

            Load += FaultThrower_Load;
            RecordChecking += FaultThrower_RecordChecking;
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

        private void FaultThrower_Load(object sender, EventArgs e)
        {
            // Logger is only assigned here.
            logger = LogManager.GetLogger(GetType());

            this.modelAttributesChecker.Load(this);

            // Controls are set up after the checker is loaded.
            dialogPlugInCoordinatesExtension.InitControls();
        }

        private void FaultThrower_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // The model attributes are checked, then the coordinates label is reloaded.
            modelAttributesChecker.Check(this, sender, e);

            dialogPlugInCoordinatesExtension.ReloadLabel();
        }
    }
}
