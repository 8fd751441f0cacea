/*
 * Adds model-attribute checking and a coordinates extension to this dialog. The constructor builds
 * the checker settings and the extension and subscribes two handlers. Load prepares the checker
 * and the extension's controls. Every RecordChecking event runs the checker and then reloads the
 * extension's label. The checker receives the plug-in itself, which exposes the settings and the
 * logger through IModelDialogPlugin.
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

    public sealed class LightningArresterDialogPlugIn : DialogPlugIn, IModelDialogPlugin
    {
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;
        /// <summary>
        /// Assigned only in the Load handler, so Logger returns null until Load has run.
        /// </summary>
        private ILog logger;

        public ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }

        public ILog Logger
        {
            get { return logger; }
        }

        private readonly ModelAttributesChecker modelAttributesChecker = new ModelAttributesChecker();

        public LightningArresterDialogPlugIn() : base()
        {
            ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings(
                "EL_LIGHTNING_ARRESTER", "EL_LIGHTNING_ARRE_MODEL",
                ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);

            // Created here, but its controls are set up only in Load, so the extension cannot be
            // used for controls before that event.
            this.dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "EL_POINT", "FID_ATTR", "FID");

            this.Load += new EventHandler(this.LightningArrester_Load);
            this.RecordChecking += new RecordCheckingEventHandler(this.LightningArrester_RecordChecking);
        }

        /// <summary>
        /// Activates the licence for the assembly that declares this type. The assembly must carry
        /// an AssemblyProductAttribute, and when no product matches its product name, a null
        /// configuration is passed on.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productString = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productConfiguration = ProductManager.GetInstance().GetProductByName(productString)?.Title;
            var activationSuccessful = LicenseManager.GetInstance().ActivateLicenseV4(assembly, productConfiguration, Resources.genModulName);

            return activationSuccessful;
        }

        private void LightningArrester_Load(object sender, EventArgs e)
        {
            // Assigned before the checker loads, so Logger is already set while Load(this) runs.
            this.logger = LogManager.GetLogger(this.GetType());
            this.modelAttributesChecker.Load(this);
            this.dialogPlugInCoordinatesExtension.InitControls();
        }

        private void LightningArrester_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            this.modelAttributesChecker.Check(this, sender, e);
            // The label is reloaded after Check has handled the event arguments.
            this.dialogPlugInCoordinatesExtension.ReloadLabel();
        }
    }
}
