/*
 * Adds model-attribute checking and a coordinates extension, built with the EL_POINT name, to this
 * dialog. Handlers subscribed in the constructor drive both. Load readies the checker and the
 * extension's controls, and each RecordChecking event runs the checker before reloading the
 * extension's label.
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
    public sealed class MinorConsumerDialogPlugIn : DialogPlugIn, IModelDialogPlugin
    {
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;
        /// <summary>
        /// Only the Load handler assigns this, so Logger is null before Load.
        /// </summary>
        private ILog logger;

        public ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }

        public ILog Logger
        {
            get { return logger; }
        }

        private readonly ModelAttributesChecker modelAttributesChecker = new ModelAttributesChecker();

        public MinorConsumerDialogPlugIn() : base()
        {
            ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings(
                "EL_MINOR_CONSUMER", "EL_MINOR_CONSUMER_MODEL",
                ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);

            this.dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "EL_POINT", "FID_ATTR", "FID");

            this.Load += new EventHandler(this.MinorConsumer_Load);
            this.RecordChecking += new RecordCheckingEventHandler(this.MinorConsumer_RecordChecking);
        }

        /// <summary>
        /// Activates the licence for this type's assembly, which must carry an
        /// AssemblyProductAttribute. When the product name matches no product, the title passed on
        /// is null.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productString = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productConfiguration = ProductManager.GetInstance().GetProductByName(productString)?.Title;
            var activationSuccessful = LicenseManager.GetInstance().ActivateLicenseV4(assembly, productConfiguration, Resources.genModulName);

            return activationSuccessful;
        }

        private void MinorConsumer_Load(object sender, EventArgs e)
        {
            // Assigned before the checker loads, so Load(this) can already reach Logger.
            this.logger = LogManager.GetLogger(this.GetType());
            this.modelAttributesChecker.Load(this);
            // Controls of the extension are set up only here, not in the constructor.
            this.dialogPlugInCoordinatesExtension.InitControls();
        }

        private void MinorConsumer_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            this.modelAttributesChecker.Check(this, sender, e);
            // Reloaded after Check has handled the event arguments.
            this.dialogPlugInCoordinatesExtension.ReloadLabel();
        }
    }
}
