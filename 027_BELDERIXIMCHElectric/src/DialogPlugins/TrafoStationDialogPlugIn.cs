/*
 * Edit-dialog plug-in for EL_TRAFO_STATION records that adds structure-decoration digitizing to
 * the shared checker-and-coordinates pattern. The constructor pairs EL_TRAFO_STATION with
 * EL_TRAFO_STATION_MODEL in the checker settings, builds a coordinates extension over
 * EL_STR_POINT, and subscribes to Load and RecordChecking. Load creates the logger, loads the
 * checker and initialises the coordinate controls, while each record check runs the checker and
 * then reloads the coordinates label. OnInitToolBar adds a line button and a polygon button in the
 * desktop product. Both buttons route to one method that hands an EL_STRUCTURE_DECO digitizing
 * interaction to the application and then reloads the dialog.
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
using BELDERIX.IM.API.Functions;

namespace BELDERIX.IM.CH.Electric.DialogPlugIns
{
    public sealed class TrafoStationDialogPlugIn : Autodesk.Map.IM.Forms.DialogPlugIn, BELDERIX.IM.CH.Electric.DialogPlugins.IModelDialogPlugin
    {
        private readonly BELDERIX.IM.CH.Electric.DialogPlugins.ModelAttributesChecker modelAttributesChecker = new BELDERIX.IM.CH.Electric.DialogPlugins.ModelAttributesChecker();

        BELDERIX.IM.API.Forms.DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        /// <summary>
        /// Created once per plug-in instance, so each OnInitToolBar call adds these same two button
        /// objects again instead of new ones.
        /// </summary>
        private Autodesk.Map.IM.Forms.ToolBarButton digitizeStructureDecorationLineBtn = new Autodesk.Map.IM.Forms.ToolBarButton();
        private Autodesk.Map.IM.Forms.ToolBarButton digitizeStructureDecorationPolygonBtn = new Autodesk.Map.IM.Forms.ToolBarButton();

        /// <summary>
        /// Null until TrafoStation_Load assigns it, so Logger returns null before the dialog has
        /// loaded.
        /// </summary>
        private log4net.ILog logger;

        public ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }

        public log4net.ILog Logger
        {
            get { return logger; }
        }

        public TrafoStationDialogPlugIn()
        {
            ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings
            (
                "EL_TRAFO_STATION",
                "EL_TRAFO_STATION_MODEL",
                ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames
            );

            this.dialogPlugInCoordinatesExtension = new API.Forms.DialogPlugInCoordinatesExtension(this, "EL_STR_POINT", "FID_ATTR", "FID");

            Load += new EventHandler(TrafoStation_Load);
            RecordChecking += new Autodesk.Map.IM.Forms.Events.RecordCheckingEventHandler(TrafoStation_RecordChecking);
        }

        #region Overrides
        public override sealed bool LicenseAvailable()
        {
            Assembly assembly = this.GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;

            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            return API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Properties.Resources.genModulName, false, false);
        }
        #endregion Overrides

        private void TrafoStation_Load(object sender, EventArgs e)
        {
            this.logger = log4net.LogManager.GetLogger(this.GetType());

            modelAttributesChecker.Load(this);

            this.dialogPlugInCoordinatesExtension.InitControls();
        }

        public override void OnInitToolBar(object sender, ToolBarEventArgs e)
        {
            // The base toolbar setup runs first; the decoration buttons are added after the
            // buttons it provides.
            base.OnInitToolBar(sender, e);

            if (ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.DESKTOP) // The edit button only works in the desktop product, so there is no need to show the button when is running in another product.
            {
                e.ToolBar.Buttons.Add(digitizeStructureDecorationLineBtn, "LineString", Properties.Resources.DialogPlugin_StructureDecorationLine_MouseOver);
                // The Click handler is replaced on each OnInitToolBar call, so a repeated call
                // keeps a single handler and one click runs the digitize flow once.
                this.digitizeStructureDecorationLineBtn.Click -= new EventHandler(digitizeStuctureDecorationLine_Click);
                this.digitizeStructureDecorationLineBtn.Click += new EventHandler(digitizeStuctureDecorationLine_Click);

                e.ToolBar.Buttons.Add(digitizeStructureDecorationPolygonBtn, "Polygon", Properties.Resources.DialogPlugin_StructureDecorationPolygon_MouseOver);
                // Same removal before adding as for the line button, so the polygon button also
                // keeps a single Click handler.
                this.digitizeStructureDecorationPolygonBtn.Click -= new EventHandler(digitizeStuctureDecorationPolygon_Click);
                this.digitizeStructureDecorationPolygonBtn.Click += new EventHandler(digitizeStuctureDecorationPolygon_Click);
            }
        }

        private void digitizeStuctureDecorationLine_Click(object sender, EventArgs e)
        {
            // Both click handlers call this overload, which only differs by geometry type: LINE
            // here, POLYGON for the polygon button.
            digitizeStuctureDecorationLine_Click(Autodesk.Map.IM.Data.FeatureClassType.LINE);
        }

        private void digitizeStuctureDecorationPolygon_Click(object sender, EventArgs e)
        {
            digitizeStuctureDecorationLine_Click(Autodesk.Map.IM.Data.FeatureClassType.POLYGON);
        }

        private void digitizeStuctureDecorationLine_Click(Autodesk.Map.IM.Data.FeatureClassType digitzeType)
        {
            // Without a connected map there is nothing to digitize into, so the click ends
            // silently and the dialog is not refreshed.
            if (Document.Map.IsConnected(true) == false)
            {
                return;
            }

            //append structure decoration to selected feature
            string featureClassName = "EL_STRUCTURE_DECO";
            bool useSnapping = true;
            // The FID of the record shown in the dialog, passed together with the column name
            // FID_FEATURE so the new decoration can refer to this station.
            long fid = Dialog.Record.Fid();
            string foreignKey = "FID_FEATURE";
            // The interaction receives these six values as one object and only by position, so
            // their order is the contract with StructureDecorationCreator.InteractionDigitize;
            // snapping is on for every click.
            object[] args = { featureClassName, digitzeType, useSnapping, fid, foreignKey, this };

            Application.Interaction(new InteractionEventHandler(BELDERIX.IM.CH.Electric.Functions.StructureDecorationCreator.InteractionDigitize), (object)args);

            // After the interaction call returns, the dialog is brought forward and requeried so
            // it shows the data as it is after digitizing.
            Dialog.Activate();
            Dialog.Refresh();
            Dialog.Requery();
        }

        private void TrafoStation_RecordChecking(object sender, Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs e)
        {
            modelAttributesChecker.Check(this, sender, e);

            this.dialogPlugInCoordinatesExtension.ReloadLabel();
        }
    }
}
