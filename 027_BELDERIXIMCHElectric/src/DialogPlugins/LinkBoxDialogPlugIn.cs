/*
 * Adds model-attribute checking and a coordinates extension to this dialog. When running in
 * Autodesk Map, it also adds two toolbar buttons that start digitising a structure decoration as a
 * line or as a polygon for the open record. Load prepares the checker and the extension's
 * controls, and RecordChecking runs the checker and then reloads the extension's label. Both
 * buttons funnel into one private overload. It passes the decoration class name, the geometry
 * type, the record's FID and the plug-in to StructureDecorationCreator.InteractionDigitize, then
 * refreshes the dialog.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.ImageResources.Tiff;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.DialogPlugins;
using BELDERIX.IM.CH.Electric.Properties;
using log4net;
using Product = Autodesk.Map.IM.Config.Product;
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Config;
using BELDERIX.IM.CH.Electric.Functions;

namespace BELDERIX.IM.CH.Electric.DialogPlugIns
{
    public sealed class LinkBoxDialogPlugIn : DialogPlugIn, IModelDialogPlugin
    {
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;
        /// <summary>
        /// Null until the Load handler assigns it.
        /// </summary>
        private ILog logger;

        public ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }

        public ILog Logger
        {
            get { return logger; }
        }

        private readonly ModelAttributesChecker modelAttributesChecker = new ModelAttributesChecker();
        /// <summary>
        /// One button instance per plug-in; each toolbar initialisation replaces its Click handler
        /// rather than adding another.
        /// </summary>
        private ToolBarButton digitizeStructureDecorationLineBtn = new ToolBarButton();
        /// <summary>
        /// Reused across toolbar initialisations in the same way as the line button.
        /// </summary>
        private ToolBarButton digitizeStructureDecorationPolygonBtn = new ToolBarButton();

        public LinkBoxDialogPlugIn() : base()
        {
            ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings(
                "EL_LINK_BOX", "EL_LINK_BOX_MODEL",
                ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);

            this.dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "EL_STR_POINT", "FID_ATTR", "FID");

            this.Load += new EventHandler(this.LinkBox_Load);
            this.RecordChecking += new RecordCheckingEventHandler(this.LinkBox_RecordChecking);
        }

        /// <summary>
        /// The licence is resolved from the assembly's AssemblyProductAttribute, which must be
        /// present. The product title stays null when no product of that name exists.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productString = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productConfiguration = ProductManager.GetInstance().GetProductByName(productString)?.Title;
            var activationSuccessful = LicenseManager.GetInstance().ActivateLicenseV4(assembly, productConfiguration, Resources.genModulName);

            return activationSuccessful;
        }

        public override void OnInitToolBar(object sender, ToolBarEventArgs e)
        {
            // The base set-up runs first, so the decoration buttons are added after whatever it
            // puts on the toolbar.
            base.OnInitToolBar(sender, e);

            // Outside Autodesk Map, no decoration buttons are added at all.
            if (ProductInfo.CurrentlyRunning == Product.AutodeskMap)
            {
                e.ToolBar.Buttons.Add(digitizeStructureDecorationLineBtn, "LineString", Resources.DialogPlugin_StructureDecorationLine_MouseOver);
                digitizeStructureDecorationLineBtn.Click -= new System.EventHandler(DigitizeStuctureDecorationLine_Click);
                digitizeStructureDecorationLineBtn.Click += new System.EventHandler(DigitizeStuctureDecorationLine_Click);

                e.ToolBar.Buttons.Add(digitizeStructureDecorationPolygonBtn, "Polygon", Resources.DialogPlugin_StructureDecorationPolygon_MouseOver);
                // As with the line button, removing before adding leaves a single handler even if
                // OnInitToolBar runs again.
                digitizeStructureDecorationPolygonBtn.Click -= new System.EventHandler(DigitizeStuctureDecorationPolygon_Click);
                digitizeStructureDecorationPolygonBtn.Click += new System.EventHandler(DigitizeStuctureDecorationPolygon_Click);
            }
        }

        private void DigitizeStuctureDecorationLine_Click(object sender, EventArgs e)
        {
            DigitizeStuctureDecorationLine_Click(FeatureClassType.Line);
        }

        private void DigitizeStuctureDecorationPolygon_Click(object sender, EventArgs e)
        {
            // Both clicks go to the overload named for lines; only the geometry type differs,
            // Polygon here and Line above.
            DigitizeStuctureDecorationLine_Click(FeatureClassType.Polygon);
        }

        private void DigitizeStuctureDecorationLine_Click(FeatureClassType digitzeType)
        {
            // Without a connected map, no interaction starts and the dialog is not refreshed.
            if (!this.Document.Map.IsConnected(true))
            {
                return;
            }

            // The cast boxes the FID as a long in the argument array, whatever type Fid() returns.
            // The array's element order is what the callback receives as its single object
            // argument.
            Application.Interaction(new InteractionEventHandler(StructureDecorationCreator.InteractionDigitize),
                (object)new object[] { "EL_STRUCTURE_DECO",
                    digitzeType, true, (long)this.Dialog.Record.Fid(),
                    "FID_FEATURE",
                    this });

            // Activate, Refresh and Requery run in this order once Interaction returns, with no
            // check of what was digitised.
            this.Dialog.Activate();
            this.Dialog.Refresh();
            this.Dialog.Requery();
        }

        private void LinkBox_Load(object sender, System.EventArgs e)
        {
            this.logger = LogManager.GetLogger(this.GetType());
            // Loaded here rather than in the constructor, so the checker is only ready once the
            // dialog has fired Load.
            this.modelAttributesChecker.Load(this);
            this.dialogPlugInCoordinatesExtension.InitControls();
        }

        private void LinkBox_RecordChecking(object sender, Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs e)
        {
            // The label reload follows the checker on every RecordChecking event.
            this.modelAttributesChecker.Check(this, sender, e);
            this.dialogPlugInCoordinatesExtension.ReloadLabel();
        }
    }
}
