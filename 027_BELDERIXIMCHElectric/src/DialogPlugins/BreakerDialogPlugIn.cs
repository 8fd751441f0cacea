using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.DialogPlugins;
using log4net;
using System;
using System.Linq;
using System.Reflection;
using BELDERIX.IM.CH.Electric.Properties;

namespace BELDERIX.IM.CH.Electric.DialogPlugIns
{
    /// <summary>
    /// DialogPlug-in for the model attributes of the Breaker of BELDERIX.IM.CH.Electric.
    /// </summary>
    public sealed class BreakerDialogPlugIn
        : DialogPlugIn,
        IModelDialogPlugin
    {
        /// <inheritdoc cref="IModelDialogPlugin.ModelAttributesCheckerSettings"/>
        public ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }

        /// <inheritdoc cref="ILoggerSource.Logger" />
        public ILog Logger { get { return logger; } }
        /// <summary>
        /// Assigned in the Load handler, so Logger returns null until the dialog has loaded.
        /// </summary>
        private ILog logger = null;

        /// <summary>
        /// Helper class responsible for initializing controls for coordinates.
        /// </summary>
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        /// <summary>
        /// Helper class responsible for connection the feature dialog with the corresponding model feature.
        /// </summary>
        private readonly ModelAttributesChecker modelAttributesChecker = new ModelAttributesChecker();

        /// <summary>
        /// Initializes a new instance of the <see cref="BreakerDialogPlugIn" /> class.
        /// </summary>
        public BreakerDialogPlugIn()
        {
            // Links the breaker to its model table so model attributes are checked against the
            // chosen template.
            ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings("EL_BREAKER", "EL_BREAKER_MODEL", ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);
            // Built with the same point settings as the other point features: Load initializes its
            // controls and RecordChecking reloads its label.
            dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "EL_POINT", "FID_ATTR", "FID");
            Load += Breaker_Load;
            RecordChecking += Breaker_RecordChecking;
        }

        /// <inheritdoc cref="DialogPlugIn.LicenseAvailable()"/>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
        }

        /// <summary>
        /// Loads the model attribute checker and sets up the coordinate controls.
        /// </summary>
        private void Breaker_Load(object sender, EventArgs e)
        {
            logger = LogManager.GetLogger(GetType());

            // Model attributes
            modelAttributesChecker.Load(this);

            dialogPlugInCoordinatesExtension.InitControls();
        }

        /// <summary>
        /// The model attribute check runs, then the coordinate label is refreshed.
        /// </summary>
        private void Breaker_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // Model attributes
            modelAttributesChecker.Check(this, sender, e);

            dialogPlugInCoordinatesExtension.ReloadLabel();
        }
    }
}
