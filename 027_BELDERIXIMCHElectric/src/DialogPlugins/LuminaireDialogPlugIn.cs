/*
 * Adds model-attribute checking, a power helper and one API button to this dialog. Load creates
 * the logger, loads the checker, builds the select-feature button and then the Power helper from
 * the EL_LUMINAIRE and EL_LAMP names. ModeChanged re-enables the power controls, and Unload
 * releases the buttons kept in apiButtons. RecordChecking skips unavailable records and View mode.
 * Otherwise it runs the checker, the power comparison and the power-sum recalculation. The button
 * runs ChooseAndAssignFeatureCommand with EL_LIGHT as the target class.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Controllers;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.DialogPlugins;
using ApiButtonsListHelper = BELDERIX.IM.CH.Electric.DialogPlugins.ApiButtonsListHelper;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.CH.Electric.Properties;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.ImageResources.Tiff;

namespace BELDERIX.IM.CH.Electric.DialogPlugIns
{

    public sealed class LuminaireDialogPlugIn : DialogPlugIn, IModelDialogPlugin
    {
        /// <summary>
        /// Null until the Load handler assigns it.
        /// </summary>
        private ILog logger;

        public ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }

        public ILog Logger
        {
            get { return logger; }
        }

        /// <summary>
        /// Created only in the Load handler; the ModeChanged and RecordChecking handlers assume
        /// Load has already run.
        /// </summary>
        private Power power;
        private readonly ModelAttributesChecker modelAttributesChecker = new ModelAttributesChecker();
        /// <summary>
        /// Held as IDisposable so Unload can release every button through one helper call. Each run
        /// of Load adds one entry.
        /// </summary>
        private List<IDisposable> apiButtons = new List<IDisposable>();

        public LuminaireDialogPlugIn() : base()
        {
            ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings(
                "EL_LUMINAIRE", "EL_LUMINAIRE_MODEL",
                ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);

            this.Load += new EventHandler(this.Luminaire_Load);
            this.RecordChecking += new RecordCheckingEventHandler(this.Luminaire_RecordChecking);
            this.Unload += new EventHandler(this.Luminaire_Unload);
            // Named ModeChanging, but subscribed to ModeChanged.
            this.ModeChanged += new EventHandler(this.Luminaire_ModeChanging);
        }

        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productString = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productConfiguration = ProductManager.GetInstance().GetProductByName(productString)?.Title;
            var activationSuccessful = LicenseManager.GetInstance().ActivateLicenseV4(assembly, productConfiguration, Resources.genModulName);

            return activationSuccessful;
        }

        private void Luminaire_ModeChanging(object sender, EventArgs eventArgs)
        {
            this.power.EnablePowerApiControlsOnModeChange();
        }

        private void Luminaire_Unload(object sender, EventArgs eventArgs)
        {
            // The list holds only the buttons added by InitializeApiButtons, so this is where they
            // are released.
            ApiButtonsListHelper.ClearWithItemDisposal(this.apiButtons);
        }

        private void Luminaire_Load(object sender, EventArgs e)
        {
            this.logger = LogManager.GetLogger(this.GetType());
            this.modelAttributesChecker.Load(this);
            this.InitializeApiButtons();

            // The helper receives two class names, a format string with one {0} placeholder, the
            // POWER attribute name twice, two resource texts and the dialog. It exists only from
            // this point on.
            this.power = new Power(
                "EL_LUMINAIRE",
                "EL_LAMP",
                "FID_LUMINAIRE={0}",
                Resources.LuminaireDialogPlugInCopyPowerSumButtonText,
                "POWER",
                "POWER",
                Resources.LuminaireDialogPlugInPowerIsNotLampSumWarning,
                base.Dialog);
            
            // Sets the control state once for the starting mode; after that the ModeChanged
            // handler keeps it current.
            this.power.EnablePowerApiControlsOnModeChange();
        }

        private void InitializeApiButtons()
        {
            this.apiButtons.Add(this.CreateSelectFeatureApiButton());
        }

        private DefaultApiControlButton CreateSelectFeatureApiButton()
        {
            // The flag from IsAutodeskMapClientRunning is evaluated once, when the button is
            // created.
            var selectFeatureApiButton = DefaultApiControlButton.Create(
                "$APIMAPSELECTLIGHTFEATUREBUTTON",
                TiffFactory.GetImage(TiffNames.SelectIcon, true),
                string.Empty,
                string.Empty,
                MapRuntimeEnvironment.IsAutodeskMapClientRunning(),
                this.Dialog,
                MapSelectFeatureButtonClick);
            return selectFeatureApiButton;
        }

        private void MapSelectFeatureButtonClick(object sender, EventArgs eventArgs)
        {
            // The feature is looked up in EL_LUMINAIRE by the open record's FID, so the dialog
            // record is expected to belong to that class despite the variable name.
            var lamp = this.Dialog.Connection.FeatureClasses["EL_LUMINAIRE"].GetFeature(this.Dialog.Record.Fid());
            // EL_LIGHT is the only class in the target list, and FID_LIGHT is the attribute name
            // passed with it.
            var settings = new ChooseAndAssignFeatureSettings(
                this.Dialog, lamp,
                new string[] { "EL_LIGHT" },
                "FID_LIGHT",
                ChooseFeatureControllerFactory.CreateChooseElectricOnlyUtilityPointFeatureController(),
                true);
            new ChooseAndAssignFeatureCommand().Execute(settings);
        }

        private void Luminaire_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // With no available record, or in View mode, neither the checker nor the power logic
            // runs. The other plug-ins here check on every event.
            if (!this.Dialog.Record.Available || this.Dialog.Mode == DialogMode.View)
            {
                return;
            }

            this.modelAttributesChecker.Check(this, sender, e);
            // The comparison is given e, and the sum is recalculated only after it.
            this.power.CheckIfLightPowerEqualsSumOfLuminairePower(e);
            this.power.RecalculateLuminairePowerSum();
        }
    }
}
