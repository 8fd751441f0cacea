/*
 * Edit-dialog plug-in for EL_SWITCH records that runs a model-attributes checker and a coordinates
 * extension. The constructor pairs EL_SWITCH with EL_SWITCH_MODEL and the default ignore list in
 * the checker settings, builds the extension over EL_POINT with FID_ATTR and FID, and subscribes
 * to Load and RecordChecking. Load creates the logger, loads the checker with this instance and
 * initialises the coordinate controls. A record check runs the checker and then reloads the
 * coordinates label, in that order. LicenseAvailable ties the plug-in to the license of the
 * assembly's product.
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
    public sealed class SwitchDialogPlugIn : Autodesk.Map.IM.Forms.DialogPlugIn, BELDERIX.IM.CH.Electric.DialogPlugins.IModelDialogPlugin
    {
        private readonly BELDERIX.IM.CH.Electric.DialogPlugins.ModelAttributesChecker modelAttributesChecker = new BELDERIX.IM.CH.Electric.DialogPlugins.ModelAttributesChecker();

        BELDERIX.IM.API.Forms.DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        /// <summary>
        /// Null until Switch_Load runs, so the Logger property yields null before the dialog has
        /// loaded.
        /// </summary>
        private log4net.ILog logger;

        public ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }

        public log4net.ILog Logger
        {
            get { return logger; }
        }

        public SwitchDialogPlugIn()
        {
            ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings
            (
                "EL_SWITCH",
                "EL_SWITCH_MODEL",
                ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames
            );

            this.dialogPlugInCoordinatesExtension = new API.Forms.DialogPlugInCoordinatesExtension(this, "EL_POINT", "FID_ATTR", "FID");

            Load += new EventHandler(Switch_Load);
            RecordChecking += new Autodesk.Map.IM.Forms.Events.RecordCheckingEventHandler(Switch_RecordChecking);
        }

        #region Overrides
        public override sealed bool LicenseAvailable()
        {
            Assembly assembly = this.GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;

            // productTitle stays null when the product name is not found, and it is passed on as
            // null.
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            return API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Properties.Resources.genModulName, false, false);
        }
        #endregion Overrides

        private void Switch_Load(object sender, EventArgs e)
        {
            // Assigned first in the handler so the logger exists before the checker is loaded with
            // this instance.
            this.logger = log4net.LogManager.GetLogger(this.GetType());

            modelAttributesChecker.Load(this);

            this.dialogPlugInCoordinatesExtension.InitControls();
        }

        private void Switch_RecordChecking(object sender, Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs e)
        {
            modelAttributesChecker.Check(this, sender, e);

            this.dialogPlugInCoordinatesExtension.ReloadLabel();
        }
    }
}
