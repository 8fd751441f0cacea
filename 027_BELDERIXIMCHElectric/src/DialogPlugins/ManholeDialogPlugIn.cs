/*
 * Adds model-attribute checking and a coordinates extension to this dialog. When running in
 * Autodesk Map, it also adds two toolbar buttons that digitise a structure decoration as a line or
 * as a polygon for the open record. Load prepares the checker and the extension's controls, and
 * RecordChecking runs the checker and then reloads the label. Both buttons end in one overload. It
 * passes the decoration class name, the geometry type, the record's FID and the plug-in to
 * StructureDecorationCreator.InteractionDigitize, then activates, refreshes and requeries the
 * dialog.
 */
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.DialogPlugins;
using BELDERIX.IM.CH.Electric.Functions;
using BELDERIX.IM.CH.Electric.Properties;
using log4net;
using Product = Autodesk.Map.IM.Config.Product;
using System;
using System.Linq;
using System.Reflection;

namespace BELDERIX.IM.CH.Electric.DialogPlugIns
{
    
    public sealed class ManholeDialogPlugIn : DialogPlugIn, IModelDialogPlugin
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
        /// Button instances live as long as the plug-in and are re-added on every toolbar
        /// initialisation.
        /// </summary>
        private ToolBarButton digitizeStructureDecorationLineBtn = new ToolBarButton();
        private ToolBarButton digitizeStructureDecorationPolygonBtn = new ToolBarButton();

        public ManholeDialogPlugIn() : base()
        {
            ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings(
                "EL_MANHOLE", "EL_MANHOLE_MODEL",
                ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);

            this.dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "EL_STR_POINT", "FID_ATTR", "FID");

            this.Load += new EventHandler(this.Manhole_Load);
            this.RecordChecking += new RecordCheckingEventHandler(this.Manhole_RecordChecking);
        }

        /// <summary>
        /// The product name comes from the assembly's AssemblyProductAttribute, which must be
        /// present. The resolved title stays null when no product of that name exists.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productString = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productConfiguration = ProductManager.GetInstance().GetProductByName(productString)?.Title;
            var activationSuccessful = LicenseManager.GetInstance().ActivateLicenseV4(assembly, productConfiguration, Resources.genModulName);

            return activationSuccessful;
        }

        private void Manhole_Load(object sender, System.EventArgs e)
        {
            // Assigned before the checker loads, so Logger is set while Load(this) runs.
            this.logger = LogManager.GetLogger(this.GetType());
            this.modelAttributesChecker.Load(this);
            this.dialogPlugInCoordinatesExtension.InitControls();
        }

        private void Manhole_RecordChecking(object sender, Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs e)
        {
            this.modelAttributesChecker.Check(this, sender, e);
            // Runs after Check on each RecordChecking event.
            this.dialogPlugInCoordinatesExtension.ReloadLabel();
        }

        public override void OnInitToolBar(object sender, ToolBarEventArgs e)
        {
            // Base toolbar set-up runs before the decoration buttons are added.
            base.OnInitToolBar(sender, e);

            // No decoration buttons are added when another product is running.
            if (ProductInfo.CurrentlyRunning == Product.AutodeskMap)
            {
                e.ToolBar.Buttons.Add(digitizeStructureDecorationLineBtn, "LineString", Resources.DialogPlugin_StructureDecorationLine_MouseOver);
                // Each toolbar initialisation keeps a single handler on the same button instance.
                digitizeStructureDecorationLineBtn.Click -= new EventHandler(digitizeStuctureDecorationLine_Click);
                digitizeStructureDecorationLineBtn.Click += new EventHandler(digitizeStuctureDecorationLine_Click);

                e.ToolBar.Buttons.Add(digitizeStructureDecorationPolygonBtn, "Polygon", Resources.DialogPlugin_StructureDecorationPolygon_MouseOver);
                digitizeStructureDecorationPolygonBtn.Click -= new EventHandler(digitizeStuctureDecorationPolygon_Click);
                digitizeStructureDecorationPolygonBtn.Click += new EventHandler(digitizeStuctureDecorationPolygon_Click);
            }
        }

        private void digitizeStuctureDecorationLine_Click(object sender, EventArgs e)
        {
            digitizeStuctureDecorationLine_Click(FeatureClassType.Line);
        }

        private void digitizeStuctureDecorationPolygon_Click(object sender, EventArgs e)
        {
            // Reuses the overload named for lines, passing Polygon instead of Line.
            digitizeStuctureDecorationLine_Click(FeatureClassType.Polygon);
        }

        private void digitizeStuctureDecorationLine_Click(FeatureClassType digitzeType)
        {
            // Without a connected map, the method returns before any interaction or dialog
            // refresh.
            if (!this.Document.Map.IsConnected(true))
            {
                return;
            }

            // The FID is cast so it is boxed as a long in the argument array. The element order is
            // what InteractionDigitize receives as its object argument.
            Application.Interaction(new InteractionEventHandler(StructureDecorationCreator.InteractionDigitize),
                (object)new object[] { "EL_STRUCTURE_DECO",
                    digitzeType, true, (long)this.Dialog.Record.Fid(),
                    "FID_FEATURE",
                    this });

            // These three calls follow once Interaction returns, whether or not anything was
            // digitised.
            this.Dialog.Activate();
            this.Dialog.Refresh();
            this.Dialog.Requery();
        }
    }
}
