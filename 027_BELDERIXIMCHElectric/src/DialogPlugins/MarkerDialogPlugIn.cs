/*
 * Adds model-attribute checking to this dialog. The constructor builds the settings and subscribes
 * Load, which creates the logger and loads the checker, and RecordChecking, which hands every
 * event to the checker. It has no coordinates extension.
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
    public sealed class MarkerDialogPlugIn : DialogPlugIn, IModelDialogPlugin
    {
        /// <summary>
        /// Assigned only in the Load handler, so Logger returns null before Load.
        /// </summary>
        private ILog logger;

        public ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }

        public ILog Logger
        {
            get { return logger; }
        }

        private readonly ModelAttributesChecker modelAttributesChecker = new ModelAttributesChecker();

        public MarkerDialogPlugIn() : base()
        {
            ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings(
                "EL_MARKER", "EL_MARKER_MODEL",
                ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);

            this.Load += new EventHandler (this.Marker_Load);
            this.RecordChecking += new RecordCheckingEventHandler(this.Marker_RecordChecking);
        }

        /// <summary>
        /// Activates the licence for this type's assembly, which must carry an
        /// AssemblyProductAttribute. A product name with no match gives a null title.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productString = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productConfiguration = ProductManager.GetInstance().GetProductByName(productString)?.Title;
            var activationSuccessful = LicenseManager.GetInstance().ActivateLicenseV4(assembly, productConfiguration, Resources.genModulName);

            return activationSuccessful;
        }

        private void Marker_Load(object sender, EventArgs e)
        {
            // Set before the checker loads, so Logger is available during Load(this).
            this.logger = LogManager.GetLogger(this.GetType());
            this.modelAttributesChecker.Load(this);
        }

        private void Marker_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // The checker receives the plug-in, the sender and the event arguments unchanged.
            this.modelAttributesChecker.Check(this, sender, e);
        }
    }
}
