/*
 * Extends the EL_SERVICE_POINT dialog in two ways. Like the other point dialogs, it runs a model
 * attribute checker and a coordinates extension from the Load and RecordChecking events. It also
 * adds a toolbar button, but only when the running product is electric. Clicking that button
 * starts an interactive digitizing of an EL_SERVICE_POINT_AREA polygon as a child of the current
 * record, through StructureDecorationCreator.InteractionDigitize. The dialog is then activated,
 * refreshed and requeried. LicenseAvailable activates the license of the product named in the
 * assembly attributes.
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
    /// DialogPlugIn EL_SERVICE_POINT
    /// </summary>
    public sealed class ServicePointDialogPlugIn : DialogPlugIn, IModelDialogPlugin
    {
        #region Fields
        /// <summary>
        /// Part of IModelDialogPlugin. It is set only in the constructor.
        /// </summary>
        public ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }

        /// <summary>
        /// Null until ServicePoint_Load assigns the field.
        /// </summary>
        public ILog Logger
        {
            get { return this.logger; }
        }

        /// <summary>
        /// One checker per instance, reused by the Load handler and every record check.
        /// </summary>
        readonly ModelAttributesChecker modelAttributesChecker = new ModelAttributesChecker();

        // Tool bar buttons
        private ToolBarButton digitizeServicePointAreaPolygonBtn = new ToolBarButton();

        /// <summary>
        /// Built in the constructor; its controls are initialised in the Load handler.
        /// </summary>
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        private ILog logger;
        #endregion //Fields

        #region Events
        /// <summary>
        /// Constructor
        /// </summary>
        public ServicePointDialogPlugIn()
        {
            // Pairs "EL_SERVICE_POINT" with "EL_SERVICE_PT_MODEL" and the default ignored
            // attribute names.
            this.ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings("EL_SERVICE_POINT", "EL_SERVICE_PT_MODEL", ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);

            this.dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "EL_POINT", "FID_ATTR", "FID");
            
            // Subscribing in the constructor puts both handlers in place before the dialog raises
            // any event.
            this.Load += ServicePoint_Load;
            this.RecordChecking += ServicePoint_RecordChecking;
        }

        /// <summary>
        /// License is available
        /// </summary>
        /// <returns>Boolean</returns>
        public sealed override bool LicenseAvailable()
        {
            Assembly assembly = this.GetType().Assembly;
            // The product name is read from the assembly's AssemblyProductAttribute.
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            ProductManager productManager = ProductManager.GetInstance();
            Product product = productManager.GetProductByName(productName);

            // If no product matches, the null-conditional passes a null title. The license
            // manager's boolean is returned.
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, product?.Title, Resources.genModulName, false, false);
        }

        /// <summary>
        /// On init tool bar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnInitToolBar(object sender, ToolBarEventArgs e)
        {
            // The base toolbar setup runs first; the extra button is then appended after the base
            // buttons.
            base.OnInitToolBar(sender, e);
            
            // In any other running product the button is never added and no click handler is
            // attached.
            if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.electric)
            {
                e.ToolBar.Buttons.Add(this.digitizeServicePointAreaPolygonBtn, "Polygon", Resources.DialogPlugin_StructureDecorationPolygon_MouseOver);

                // Removing the handler before adding it keeps a single subscription, even if the
                // toolbar is initialised more than once with the same button instance.
                this.digitizeServicePointAreaPolygonBtn.Click -= DigitizeServicePointAreaPolygonBtn_Click;
                this.digitizeServicePointAreaPolygonBtn.Click += DigitizeServicePointAreaPolygonBtn_Click;
            }
        }
		
		/// <summary>
        /// Load dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ServicePoint_Load(object sender, EventArgs e)
        {
            // log4net keys this logger by the plugin's runtime type.
            this.logger = LogManager.GetLogger(this.GetType());

            modelAttributesChecker.Load(this);

            dialogPlugInCoordinatesExtension.InitControls();
        }

        /// <summary>
        /// Record Checking
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ServicePoint_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // The checker receives this plugin with the original event sender and args.
            modelAttributesChecker.Check(this, sender, e);

            // Reloads the coordinate label after each check.
            dialogPlugInCoordinatesExtension.ReloadLabel();
        }
        #endregion //Events


        /// <summary>
        /// Digitize service point area polygon button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DigitizeServicePointAreaPolygonBtn_Click(object sender, EventArgs e)
        {
            // The button always requests the Polygon feature class type.
            DigitizeServicePointAreaPolygon(FeatureClassType.Polygon);
        }

        /// <summary>
        /// Digitze service point area polygon
        /// </summary>
        /// <param name="digitzeType"></param>
        private void DigitizeServicePointAreaPolygon(FeatureClassType digitzeType)
        {
            // Without a connected map the method returns without starting any interaction.
            if (!Document.Map.IsConnected(true))
            {
                return;
            }

            string featureName = "EL_SERVICE_POINT_AREA";
            bool isChildModel = true;
            // The FID of the record currently shown in the dialog becomes the parent of the new
            // area.
            long parentFeatureFID = Dialog.Record.Fid();
            string attributeFIDParent = "FID_PARENT";
            // The parameters are passed as a positional object array, so their order must match
            // what InteractionDigitize reads. This plugin is the last element.
            object[] interactionParameter = { featureName, digitzeType, isChildModel, parentFeatureFID, attributeFIDParent, this };

            this.Application.Interaction(new InteractionEventHandler(StructureDecorationCreator.InteractionDigitize), interactionParameter);

            // These calls run after Application.Interaction returns, in the order Activate,
            // Refresh, Requery.
            this.Dialog.Activate();
            this.Dialog.Refresh();
            this.Dialog.Requery();
        }
    }
}
