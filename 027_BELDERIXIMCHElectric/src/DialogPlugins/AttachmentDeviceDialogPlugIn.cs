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
    /// DialogPlug-in for the model attributes of the Attachment Device of BELDERIX.IM.CH.Electric.
    /// </summary>
    public sealed class AttachmentDeviceDialogPlugIn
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
        /// Initializes a new instance of the <see cref="AttachmentDeviceDialogPlugIn" /> class.
        /// </summary>
        public AttachmentDeviceDialogPlugIn()
        {
            // Links the attachment device to its model table "EL_ATTACHMENT_DEV_MODEL" so model
            // attributes are checked against the chosen template.
            ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings("EL_ATTACHMENT_DEVICE", "EL_ATTACHMENT_DEV_MODEL", ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);
            // Coordinates are read from the "EL_POINT" geometry, whose "FID_ATTR" refers to this
            // record's "FID".
            dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "EL_POINT", "FID_ATTR", "FID");
            Load += AttachmentDevice_Load;
            RecordChecking += AttachmentDevice_RecordChecking;
        }

        /// <inheritdoc cref="DialogPlugIn.LicenseAvailable()"/>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
        }

        private void AttachmentDevice_Load(object sender, EventArgs e)
        {
            // The logger is set first so that the later load steps already have it.
            logger = LogManager.GetLogger(GetType());

            // Model attributes
            modelAttributesChecker.Load(this);

            // Coordinates
            dialogPlugInCoordinatesExtension.InitControls();
        }

        /// <summary>
        /// Runs the model attribute check first and then refreshes the coordinate label so it shows
        /// the current record's values.
        /// </summary>
        private void AttachmentDevice_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // Model attributes
            modelAttributesChecker.Check(this, sender, e);

            // Label
            dialogPlugInCoordinatesExtension.ReloadLabel();
        }
    }
}
