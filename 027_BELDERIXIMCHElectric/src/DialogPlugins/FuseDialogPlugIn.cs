/*
 * Checks fuse attributes against the EL_FUSE_MODEL class. The constructor fixes the checker
 * settings and hooks the form's Load and RecordChecking events. Load creates the logger and loads
 * the checker once, and every later RecordChecking event hands the sender and event arguments to
 * that loaded checker, so checking relies on Load having run first.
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
    public sealed class FuseDialogPlugIn : DialogPlugIn, IModelDialogPlugin
    {
        /// <summary>
        /// Loaded once in Fuse_Load and run on every RecordChecking event.
        /// </summary>
        private readonly ModelAttributesChecker modelAttributesChecker =
            new ModelAttributesChecker();
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;
        public ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }

        private ILog logger;
        /// <summary>
        /// Null until Fuse_Load has run.
        /// </summary>
        public ILog Logger => logger;

        public FuseDialogPlugIn()
        {
            // Set in the constructor, so it is ready before Load runs the checker.
            ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings(
                modelFeatureClassName: "EL_FUSE",
                modelAttributesFeatureClassName: "EL_FUSE_MODEL",
                ignoreAttributeNames: ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);

            this.dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(
                this, "EL_POINT", "FID_ATTR", "FID");

            Load += Fuse_Load;
            RecordChecking += Fuse_RecordChecking;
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

        private void Fuse_Load(object sender, EventArgs e)
        {
            // Logger is only assigned here.
            logger = LogManager.GetLogger(GetType());

            this.modelAttributesChecker.Load(this);
        }

        private void Fuse_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // Forwards the sender and event arguments so the checker can act on the record check.
            modelAttributesChecker.Check(this, sender, e);
        }
    }
}
