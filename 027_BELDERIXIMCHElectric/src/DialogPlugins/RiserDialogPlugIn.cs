/*
 * Gives the EL_RISER dialog a model attribute checker and a coordinates extension. Both are built
 * in the constructor, which also subscribes to the dialog's Load and RecordChecking events. Load
 * creates the logger and initialises both helpers. Each record check runs the checker and then
 * reloads the coordinate label. LicenseAvailable activates the license of the product found
 * through the assembly attributes.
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
    /// DialogPlugIn EL_RISER
    /// </summary>
    public sealed class RiserDialogPlugIn : DialogPlugIn, IModelDialogPlugin
    {
        /// <summary>
        /// Required by IModelDialogPlugin. It has a private setter and is assigned only in the
        /// constructor.
        /// </summary>
        public ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }

        /// <summary>
        /// Null before Riser_Load sets the backing field.
        /// </summary>
        public ILog Logger
        {
            get { return this.logger; }
        }

        /// <summary>
        /// A single readonly checker is used for loading and for all later checks.
        /// </summary>
        readonly ModelAttributesChecker modelAttributesChecker = new ModelAttributesChecker();

        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        private ILog logger;

        /// <summary>
        /// Constructor
        /// </summary>
        public RiserDialogPlugIn()
        {
            // Pairs "EL_RISER" with "EL_RISER_MODEL" and the default ignored attribute names.
            this.ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings("EL_RISER", "EL_RISER_MODEL", ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);

            // Built here; its controls are initialised in Riser_Load.
            this.dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "EL_POINT", "FID_ATTR", "FID");

            // Registering in the constructor guarantees the handlers exist before the dialog
            // raises Load or RecordChecking.
            this.Load += Riser_Load;
            this.RecordChecking += Riser_RecordChecking;
        }

        /// <summary>
        /// License is available
        /// </summary>
        /// <returns>Boolean</returns>
        public sealed override bool LicenseAvailable()
        {
            Assembly assembly = this.GetType().Assembly;
            // Reads the Product value of the assembly's AssemblyProductAttribute.
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            ProductManager productManager = ProductManager.GetInstance();
            Product product = productManager.GetProductByName(productName);

            // When no product matches, the null-conditional yields a null title. The license
            // manager's boolean is the return value.
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, product?.Title, Resources.genModulName, false, false);
        }
		
		/// <summary>
        /// Load dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Riser_Load(object sender, EventArgs e)
        {
            // log4net names this logger after the concrete plugin type.
            this.logger = LogManager.GetLogger(this.GetType());

            modelAttributesChecker.Load(this);

            dialogPlugInCoordinatesExtension.InitControls();
        }

        /// <summary>
        /// Record Checking
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Riser_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // Hands this plugin, the sender and the event args to the checker.
            modelAttributesChecker.Check(this, sender, e);

            // Runs after the check, refreshing the coordinate label for every checked record.
            dialogPlugInCoordinatesExtension.ReloadLabel();
        }
    }
}
