/*
 * Edit-dialog plug-in for EL_TRANSFORMER_BANK records that runs a model-attributes checker and a
 * coordinates extension. The constructor pairs EL_TRANSFORMER_BANK with the model class
 * EL_TS_BANK_MODEL, whose name does not follow the feature class name, adds the default ignore
 * list, builds the extension over EL_STR_POINT, and subscribes to Load and RecordChecking. Load
 * creates the logger, loads the checker with this instance and initialises the coordinate
 * controls. Each record check runs the checker, then reloads the coordinates label.
 */
using System;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Graphic.Math;
using Autodesk.Map.IM.ImageResources;
using Autodesk.Map.IM.Settings;
using System.Reflection;
using System.Linq;
using BELDERIX.API.Core.Products;
using log4net;
using log4net.Repository;
using BELDERIX.IM.CH.Electric.DialogPlugins;
using BELDERIX.IM.API.Forms;

namespace BELDERIX.IM.CH.Electric.DialogPlugIns
{
    public sealed class TransformerBankDialogPlugIn : Autodesk.Map.IM.Forms.DialogPlugIn, BELDERIX.IM.CH.Electric.DialogPlugins.IModelDialogPlugin
    {
        private readonly BELDERIX.IM.CH.Electric.DialogPlugins.ModelAttributesChecker modelAttributesChecker = new BELDERIX.IM.CH.Electric.DialogPlugins.ModelAttributesChecker();

        BELDERIX.IM.API.Forms.DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        /// <summary>
        /// Null until TransformerBank_Load runs, so Logger returns null before the dialog loads.
        /// </summary>
        private log4net.ILog logger;

        public ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }

        public log4net.ILog Logger
        {
            get { return logger; }
        }

        public TransformerBankDialogPlugIn()
        {
            ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings
            (
                "EL_TRANSFORMER_BANK",
                "EL_TS_BANK_MODEL",
                ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames
            );

            this.dialogPlugInCoordinatesExtension = new API.Forms.DialogPlugInCoordinatesExtension(this, "EL_STR_POINT", "FID_ATTR", "FID");

            Load += new EventHandler(TransformerBank_Load);
            RecordChecking += new Autodesk.Map.IM.Forms.Events.RecordCheckingEventHandler(TransformerBank_RecordChecking);
        }

        #region Overrides
        public override sealed bool LicenseAvailable()
        {
            Assembly assembly = this.GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;

            // An unknown product name leaves productTitle null, and that null reaches the
            // activation call.
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            return API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Properties.Resources.genModulName, false, false);
        }
        #endregion Overrides

        private void TransformerBank_Load(object sender, EventArgs e)
        {
            // Set first so the checker finds the Logger already assigned when it is loaded with
            // this instance.
            this.logger = log4net.LogManager.GetLogger(this.GetType());

            modelAttributesChecker.Load(this);

            this.dialogPlugInCoordinatesExtension.InitControls();
        }

        private void TransformerBank_RecordChecking(object sender, Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs e)
        {
            modelAttributesChecker.Check(this, sender, e);

            this.dialogPlugInCoordinatesExtension.ReloadLabel();
        }
    }
}
