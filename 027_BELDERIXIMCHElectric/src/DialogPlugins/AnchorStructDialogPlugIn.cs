/*
 * Plug-in for the anchor structure feature dialog. The constructor names the feature and model
 * tables and subscribes the Load, Unload and RecordChecking handlers. Load creates the logger,
 * loads the model attribute checker and builds the API button. Unload releases that button through
 * the apiButtons list. Each record check is handed to the checker. A toolbar button starts
 * digitizing an anchor line, and the API button lets the user pick a pole for the record.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Controllers;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.DialogPlugins;
using ApiButtonsListHelper = BELDERIX.IM.CH.Electric.DialogPlugins.ApiButtonsListHelper;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BELDERIX.IM.CH.Electric.Properties;

namespace BELDERIX.IM.CH.Electric.DialogPlugIns
{
    /// <summary>
    /// DialogPlug-in for the model attributes of the Anchor Structure feature of BELDERIX.IM.CH.Electric.
    /// </summary>
    public sealed class AnchorStructDialogPlugIn
        : DialogPlugIn,
        IModelDialogPlugin, IApiDialog
    {
        /// <inheritdoc cref="IModelDialogPlugin.ModelAttributesCheckerSettings"/>
        public ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }

        /// <inheritdoc cref="ILoggerSource.Logger" />
        public ILog Logger { get { return logger; } }
        /// <summary>
        /// Stays null until Load runs, so Logger returns null before the dialog has loaded.
        /// </summary>
        private ILog logger = null;

        /// <summary>
        /// Helper class responsible for connection the feature dialog with the corresponding model feature.
        /// </summary>
        private readonly ModelAttributesChecker modelAttributesChecker = new ModelAttributesChecker();

        /// <summary>
        /// Buttons built in Load are kept here so that Unload can pass them to
        /// ApiButtonsListHelper.ClearWithItemDisposal.
        /// </summary>
        private readonly List<IDisposable> apiButtons = new List<IDisposable>();

        /// <summary>
        /// Initializes a new instance of the <see cref="AnchorStructDialogPlugIn" /> class.
        /// </summary>
        public AnchorStructDialogPlugIn()
        {
            // Pairs the EL_ANCHOR_STRUCT feature table with its EL_ANCHOR_STRUCT_MODEL model table
            // and uses the default ignore list.
            ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings("EL_ANCHOR_STRUCT", "EL_ANCHOR_STRUCT_MODEL", ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);
            // The handlers are wired here and run only when the host raises these events.
            Load += AnchorStruct_Load;
            Unload += AnchorStruct_Unload;
            RecordChecking += AnchorStruct_RecordChecking;
        }

        /// <inheritdoc cref="DialogPlugIn.LicenseAvailable()"/>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            // The product name comes from the assembly's AssemblyProductAttribute and is used to
            // look up the registered product.
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // The title is null when no product matches the name, and it is passed on to
            // activation unchanged.
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            // Activation is tied to this assembly, the product title and the localized module name
            // from the resources.
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
        }

        /// <inheritdoc cref="DialogPlugIn.OnInitToolBar(object, ToolBarEventArgs)"/>
        public override void OnInitToolBar(object sender, ToolBarEventArgs e)
        {
            base.OnInitToolBar(sender, e); // might do something important

            var lineButton = new ToolBarButton();
            // Registers the button under the "LineString" key with a localized caption, and the
            // click handler is attached afterwards.
            e.ToolBar.Buttons.Add(lineButton, "LineString", Resources.AnchorStructDialogPlugInDigitizeLine);
            lineButton.Click += DigitizeAnchorStructLine;
        }

        /// <inheritdoc cref="System.EventHandler" />
        private void DigitizeAnchorStructLine(object sender, EventArgs e)
        {
            // Without a connected map nothing is digitized and the click does nothing.
            if (!Document.Map.IsConnected(true))
            {
                return;
            }

            // The digitize data is built for this plug-in and targets the EL_ANCHOR_STRUCT_L line
            // class with the FID_ANCHOR field.
            var interactionData = InteractionDigitizeData.CreateDefault(this, "EL_ANCHOR_STRUCT_L", "FID_ANCHOR");

            // Digitizing runs inside the Application.Interaction callback, and the callback's own
            // arguments are not used.
            Application.Interaction((interactionSender, interactionArgs) =>
            {
                var interactionDigitizer = new InteractionDigitizer();
                interactionDigitizer.Digitize(interactionData);
            });
        }

        private void AnchorStruct_Unload(object sender, EventArgs e)
        {
            ApiButtonsListHelper.ClearWithItemDisposal(apiButtons);
        }

        private void AnchorStruct_Load(object sender, EventArgs e)
        {
            logger = LogManager.GetLogger(GetType());

            // Model attributes
            modelAttributesChecker.Load(this);

            // API buttons
            InitializeApiButtons();
        }

        private void AnchorStruct_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // Model attributes
            modelAttributesChecker.Check(this, sender, e);
        }

        /// <summary>
        /// Only one API button is created, and it is stored so it can be disposed on Unload.
        /// </summary>
        private void InitializeApiButtons()
        {
            apiButtons.Add(CreateSelectFeatureApiButton());
        }

        private DefaultApiControlButton CreateSelectFeatureApiButton()
        {
            // Passes the localized caption key, the feature-select image, two empty strings,
            // whether the map client is running, the dialog and the click handler.
            return DefaultApiControlButton.Create("$APIMAPSELECTPOLEFEATUREBUTTON", TiffFactory.GetImage(TiffNames.MapSelectFeature, true, false), string.Empty, string.Empty,
                MapRuntimeEnvironment.IsAutodeskMapClientRunning(), Dialog, MapSelectFeatureButtonClick);
        }

        /// <inheritdoc cref="System.EventHandler"/>
        private void MapSelectFeatureButtonClick(object sender, EventArgs args)
        {
            // Fetches the feature of the record currently shown in the dialog by its FID.
            Autodesk.Map.IM.Data.Feature feature = Dialog.FeatureClass.GetFeature(Dialog.Record.Fid());
            // Limits the choice to EL_POLE features and writes the result to FID_POLE, using a
            // controller for electric-only structure point features.
            var chooseAndAssignFeatureSettings = new ChooseAndAssignFeatureSettings(Dialog, feature, new string[] { "EL_POLE" }, "FID_POLE", ChooseFeatureControllerFactory.CreateChooseElectricOnlyStructureUtilityPointFeatureController(), true);
            var chooseAndAssignFeatureController = new ChooseAndAssignFeatureCommand();
            chooseAndAssignFeatureController.Execute(chooseAndAssignFeatureSettings);
        }

        #region IApiDialog members

        /// <inheritdoc cref="IApiDialog.Document"/>
        Document IApiDialog.Document => Document;

        /// <inheritdoc cref="IApiDialog.Application"/>
        Application IApiDialog.Application => Application;

        /// <inheritdoc cref="IApiDialog.Dialog"/>
        Dialog IApiDialog.Dialog => Dialog;

        #endregion // IApiDialog members
    }
}
