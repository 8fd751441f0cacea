/*
 * Edit-dialog plug-in for EL_SUBSTATION records that hooks two helpers into the dialog's
 * lifecycle. The constructor pairs EL_SUBSTATION with EL_SUBSTATION_MODEL and the default ignore
 * list in the checker settings, creates a coordinates extension over EL_STR_POINT, and subscribes
 * to Load and RecordChecking. On Load the logger is created, the model-attributes checker is
 * loaded with this instance and the coordinate controls are initialised. On each record check the
 * checker runs first and the coordinates label is reloaded after it.
 */
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Graphic.Math;
using Autodesk.Map.IM.ImageResources;
using Autodesk.Map.IM.Settings;
using BELDERIX.API.Core.Products;
using log4net;
using log4net.Repository;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.CH.Electric.DialogPlugins;

namespace BELDERIX.IM.CH.Electric.DialogPlugIns
{
    public sealed class SubstationDialogPlugIn : Autodesk.Map.IM.Forms.DialogPlugIn, BELDERIX.IM.CH.Electric.DialogPlugins.IModelDialogPlugin
    {
        private readonly BELDERIX.IM.CH.Electric.DialogPlugins.ModelAttributesChecker modelAttributesChecker = new BELDERIX.IM.CH.Electric.DialogPlugins.ModelAttributesChecker();

        BELDERIX.IM.API.Forms.DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        /// <summary>
        /// Stays null until the Load handler runs, so Logger returns null to anything that reads it
        /// earlier.
        /// </summary>
        private log4net.ILog logger;

        public ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }

        public log4net.ILog Logger
        {
            get { return logger; }
        }

        public SubstationDialogPlugIn()
        {
            ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings
            (
                "EL_SUBSTATION",
                "EL_SUBSTATION_MODEL",
                ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames
            );

            // Built in the constructor, not on Load, so the extension already exists when either
            // event handler calls InitControls or ReloadLabel on it.
            this.dialogPlugInCoordinatesExtension = new API.Forms.DialogPlugInCoordinatesExtension(this,  "EL_STR_POINT", "FID_ATTR", "FID");

            Load += new EventHandler(Substation_Load);
            RecordChecking += new Autodesk.Map.IM.Forms.Events.RecordCheckingEventHandler(Substation_RecordChecking);
        }

        #region Overrides
        public override sealed bool LicenseAvailable()
        {
            Assembly assembly = this.GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;

            // The null-conditional leaves productTitle null when no product of that name is found,
            // and that null goes to the license activation unchanged.
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            return API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Properties.Resources.genModulName, false, false);
        }
        #endregion Overrides

        private void Substation_Load(object sender, EventArgs e)
        {
            // Set before modelAttributesChecker.Load(this), so Logger is already filled when the
            // checker receives this instance.
            this.logger = log4net.LogManager.GetLogger(this.GetType());

            modelAttributesChecker.Load(this);

            this.dialogPlugInCoordinatesExtension.InitControls();
        }

        private void Substation_RecordChecking(object sender, Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs e)
        {
            modelAttributesChecker.Check(this, sender, e);

            this.dialogPlugInCoordinatesExtension.ReloadLabel();
        }
    }
}
