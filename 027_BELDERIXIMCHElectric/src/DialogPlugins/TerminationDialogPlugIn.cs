/*
 * Edit-dialog plug-in for EL_TERMINATION records, combining a model-attributes checker with a
 * coordinates extension. The constructor pairs EL_TERMINATION with EL_TERMINATION_MODEL and the
 * default ignore list in the checker settings, builds the extension over EL_POINT, FID_ATTR and
 * FID, and subscribes to Load and RecordChecking once per instance. Load creates the logger, loads
 * the checker with this instance and initialises the coordinate controls. Each record check runs
 * the checker first, then reloads the coordinates label. LicenseAvailable looks up the assembly's
 * product title and asks the license manager to activate it.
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
    public sealed class TerminationDialogPlugIn : Autodesk.Map.IM.Forms.DialogPlugIn, BELDERIX.IM.CH.Electric.DialogPlugins.IModelDialogPlugin
    {
        private readonly BELDERIX.IM.CH.Electric.DialogPlugins.ModelAttributesChecker modelAttributesChecker = new BELDERIX.IM.CH.Electric.DialogPlugins.ModelAttributesChecker();

        BELDERIX.IM.API.Forms.DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        /// <summary>
        /// Remains null until Termination_Load assigns it, so Logger returns null before the dialog
        /// loads.
        /// </summary>
        private log4net.ILog logger;

        public ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }

        public log4net.ILog Logger
        {
            get { return logger; }
        }

        public TerminationDialogPlugIn()
        {
            ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings
            (
                "EL_TERMINATION",
                "EL_TERMINATION_MODEL",
                ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames
            );

            this.dialogPlugInCoordinatesExtension = new API.Forms.DialogPlugInCoordinatesExtension(this, "EL_POINT", "FID_ATTR", "FID");

            Load += new EventHandler(Termination_Load);
            RecordChecking += new Autodesk.Map.IM.Forms.Events.RecordCheckingEventHandler(Termination_RecordChecking);
        }

        #region Overrides
        public override sealed bool LicenseAvailable()
        {
            Assembly assembly = this.GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;

            // A product name with no matching product leaves productTitle null, which is handed to
            // the activation call as is.
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            return API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Properties.Resources.genModulName, false, false);
        }
        #endregion Overrides

        private void Termination_Load(object sender, EventArgs e)
        {
            // Assigned before the checker is loaded, so the checker already sees a set Logger on
            // this instance.
            this.logger = log4net.LogManager.GetLogger(this.GetType());

            modelAttributesChecker.Load(this);

            this.dialogPlugInCoordinatesExtension.InitControls();
        }

        private void Termination_RecordChecking(object sender, Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs e)
        {
            modelAttributesChecker.Check(this, sender, e);

            this.dialogPlugInCoordinatesExtension.ReloadLabel();
        }
    }
}
