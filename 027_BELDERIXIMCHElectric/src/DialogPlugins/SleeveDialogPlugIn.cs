/*
 * Attaches a model attribute checker and a coordinates extension to the EL_SLEEVE dialog. The
 * constructor builds both and subscribes to the dialog's Load and RecordChecking events. Load
 * creates the logger, loads the checker and initialises the coordinate controls. Each record check
 * runs the checker and then reloads the coordinate label. LicenseAvailable finds the assembly's
 * product and requests its license activation.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.CH.Electric.DialogPlugins;
using BELDERIX.IM.CH.Electric.Properties;
using System;
using System.Linq;
using System.Reflection;
using BELDERIX.IM.CH.Electric.Functions;
using log4net;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Electric.DialogPlugIns
{
    /// <summary>
    /// DialogPlugIn EL_SLEEVE
    /// </summary>
    public sealed class SleeveDialogPlugIn : DialogPlugIn, IModelDialogPlugin
    {
        /// <summary>
        /// Implements IModelDialogPlugin. It is set once, in the constructor.
        /// </summary>
        public ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }

        /// <summary>
        /// Null before Sleeve_Load has assigned the field.
        /// </summary>
        public ILog Logger
        {
            get { return this.logger; }
        }

        /// <summary>
        /// The same readonly checker serves loading and all later checks.
        /// </summary>
        readonly ModelAttributesChecker modelAttributesChecker = new ModelAttributesChecker();

        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        private ILog logger;

        /// <summary>
        /// Constructor
        /// </summary>
        public SleeveDialogPlugIn()
        {
            // Links "EL_SLEEVE" to "EL_SLEEVE_MODEL" and the default ignored attribute names.
            this.ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings("EL_SLEEVE", "EL_SLEEVE_MODEL", ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);

            // Only created here; its controls are initialised in Sleeve_Load.
            this.dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "EL_POINT", "FID_ATTR", "FID");

            // The handlers are attached in the constructor, ahead of any dialog event.
            this.Load += Sleeve_Load;
            this.RecordChecking += Sleeve_RecordChecking;
        }

        /// <summary>
        /// License is available
        /// </summary>
        /// <returns>Boolean</returns>
        public sealed override bool LicenseAvailable()
        {
            Assembly assembly = this.GetType().Assembly;
            // Reads the product name from the assembly's AssemblyProductAttribute.
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            ProductManager productManager = ProductManager.GetInstance();
            Product product = productManager.GetProductByName(productName);

            // An unmatched name yields a null title through the null-conditional. The activation
            // call's result is returned directly.
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, product?.Title, Resources.genModulName, false, false);
        }
		
		/// <summary>
        /// Load dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Sleeve_Load(object sender, EventArgs e)
        {
            // log4net names the logger after the concrete plugin type.
            this.logger = LogManager.GetLogger(this.GetType());

            modelAttributesChecker.Load(this);
            
			dialogPlugInCoordinatesExtension.InitControls();
        }

        /// <summary>
        /// Record Checking
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Sleeve_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // Hands this plugin, the sender and the event args to the checker.
            modelAttributesChecker.Check(this, sender, e);

            // The coordinate label is reloaded after every check.
            dialogPlugInCoordinatesExtension.ReloadLabel();
        }
    }
}
