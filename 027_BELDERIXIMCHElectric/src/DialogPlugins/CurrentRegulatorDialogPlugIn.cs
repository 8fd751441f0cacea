/*
 * Adds model-attribute checks and a coordinates label to the current regulator dialog. The checker
 * pairs EL_CURRENT_REGULATOR with the EL_CRT_REGULATOR_MODEL class. The coordinates extension
 * reads the EL_POINT class through its FID_ATTR and FID columns. Load creates the logger and
 * initialises the checker and the label. Each record check then runs the model check and reloads
 * the label.
 */
using System;
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;

using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

using BELDERIX.IM.API.Forms;

using BELDERIX.IM.API.Licensing;
using log4net;

namespace BELDERIX.IM.CH.Electric.DialogPlugIns
{
    public sealed class CurrentRegulatorDialogPlugIn : DialogPlugIn, DialogPlugins.IModelDialogPlugin
    {
        public DialogPlugins.ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }
        public log4net.ILog Logger { get => logger; }

        private readonly DialogPlugins.ModelAttributesChecker modelAttributesChecker = new();
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;
        private ILog logger;

        public CurrentRegulatorDialogPlugIn()
        {
            ModelAttributesCheckerSettings = new DialogPlugins.ModelAttributesCheckerSettings("EL_CURRENT_REGULATOR", "EL_CRT_REGULATOR_MODEL", DialogPlugins.ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);
            dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "EL_POINT", "FID_ATTR", "FID");

            Load += CurrentRegulator_Load;
            RecordChecking += CurrentRegulator_RecordChecking;
        }

        /// <summary>
        /// Resolves the product title from the assembly's AssemblyProduct attribute and activates
        /// the licence under the module name resource.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly masterDataExtendingPlugin = GetType().Assembly;
            string productName = masterDataExtendingPlugin.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productDisplayName = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(masterDataExtendingPlugin, productDisplayName, Properties.Resources.genModulName);
        }

        private void CurrentRegulator_Load(object sender, EventArgs e)
        {
            logger = LogManager.GetLogger(GetType());
            modelAttributesChecker.Load(this);
            dialogPlugInCoordinatesExtension.InitControls();
        }

        /// <summary>
        /// The check runs first, so the label is reloaded for the record state after checking.
        /// </summary>
        private void CurrentRegulator_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            modelAttributesChecker.Check(this, sender, e);
            dialogPlugInCoordinatesExtension.ReloadLabel();
        }
    }
}
