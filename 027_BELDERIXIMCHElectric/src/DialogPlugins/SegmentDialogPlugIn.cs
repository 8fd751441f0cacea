/*
 * Adds model attribute checking to the EL_SEGMENT dialog. Unlike the point dialogs, it has no
 * coordinates extension. The constructor configures the checker settings and subscribes to the
 * dialog's Load and RecordChecking events. Load creates the logger and loads the checker. Each
 * record check is passed straight to the checker. LicenseAvailable resolves the product from the
 * assembly's product attribute and activates its license.
 */
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.CH.Electric.DialogPlugins;
using BELDERIX.IM.CH.Electric.Properties;
using log4net;
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

namespace BELDERIX.IM.CH.Electric.DialogPlugIns
{
    /// <summary>
    /// DialogPlugIn EL_SEGMENT
    /// </summary>
    public sealed class SegmentDialogPlugIn : DialogPlugIn, IModelDialogPlugin
    {
        /// <summary>
        /// Required by IModelDialogPlugin. It is assigned once, in the constructor.
        /// </summary>
        public ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }

        /// <summary>
        /// Null until Segment_Load has run.
        /// </summary>
        public ILog Logger
        {
            get { return this.logger; }
        }

        /// <summary>
        /// A single checker is used for loading and for every record check.
        /// </summary>
        readonly ModelAttributesChecker modelAttributesChecker = new ModelAttributesChecker();

        private ILog logger;

        /// <summary>
        /// Constructor
        /// </summary>
        public SegmentDialogPlugIn()
        {
            // Pairs "EL_SEGMENT" with "EL_SEGMENT_MODEL" and the default ignored attribute names.
            this.ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings("EL_SEGMENT", "EL_SEGMENT_MODEL", ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);
            
            // Both handlers are attached at construction, before the host can raise either event.
            this.Load += Segment_Load;
            this.RecordChecking += Segment_RecordChecking;
        }

        /// <summary>
        /// License is available
        /// </summary>
        /// <returns>Boolean</returns>
        public sealed override bool LicenseAvailable()
        {
            Assembly assembly = this.GetType().Assembly;
            // Takes the product name from the assembly's AssemblyProductAttribute.
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            ProductManager productManager = ProductManager.GetInstance();
            Product product = productManager.GetProductByName(productName);

            // A missing product gives a null title through the null-conditional. The activation
            // result is returned as is.
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, product?.Title, Resources.genModulName, false, false);
        }
		
		/// <summary>
        /// Load dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Segment_Load(object sender, EventArgs e)
        {
            // log4net names this logger after the runtime type.
            this.logger = LogManager.GetLogger(this.GetType());

            modelAttributesChecker.Load(this);
        }

        /// <summary>
        /// Record Checking
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Segment_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // The check is the only work done per record here; there is no coordinate label to
            // reload.
            modelAttributesChecker.Check(this, sender, e);
        }
    }
}
