/*
 * Adds behaviour to the conductor feature dialog: model-attribute checks, labels that describe the
 * line's start and end nodes, and copying of the measured line length into CONDUCTOR_LENGTH. On
 * load it gets a logger, loads the shared model-attribute checker and binds two labels and an
 * optional button by their control names. Each record check runs the model check first and then
 * rebuilds both node labels from the line's exterior points. Length copying sums the lengths of
 * the conductor's utility lines. The button asks before overwriting an existing length and is
 * enabled only in new-entry mode. The menu entry runs over many records through the
 * multi-execution helper and logs and skips any record that already has a length.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using BELDERIX.API.Core.Products;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Utilities;
using Autodesk.Map.IM.Utilities.App;

using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.MultiExecution;

using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.Controllers;

using log4net;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;

using Attribute = Autodesk.Map.IM.Data.Attribute;
using Button = Autodesk.Map.IM.Forms.Button;
using Label = Autodesk.Map.IM.Forms.Label;

namespace BELDERIX.IM.CH.Electric.DialogPlugIns
{
    public sealed class ConductorDialogPlugIn : DialogPlugIn, DialogPlugins.IModelDialogPlugin
    {
        /// <summary>
        /// Pairs the feature class with its model class and the default attribute names to ignore;
        /// the shared checker reads it through the model-dialog interface.
        /// </summary>
        public DialogPlugins.ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }
        public ILog Logger { get; private set; }

        private readonly DialogPlugins.ModelAttributesChecker modelAttributesChecker = new();
        /// <summary>
        /// Passed to ToUserFriendlyString when the node label text is built.
        /// </summary>
        private UserFriendlyStringConverterFactory stringConverterFactory = new(null);

        private BelderixApiControl<Label> startNodeInformationLabel;
        private BelderixApiControl<Label> endNodeInformationLabel;

        private Button copyLengthButton;
        private const string copyLengthButtonName = "$APICOPYLENGTHBUTTON";
        /// <summary>
        /// Set to true only when the dialog holds a control named copyLengthButtonName. Every use
        /// of copyLengthButton is guarded by this flag, because the field stays null otherwise.
        /// </summary>
        private bool copyLengthButtonExists = false;

        /// <summary>
        /// The menu objects are created once per plug-in instance, so every InitMenu call adds
        /// these same items again.
        /// </summary>
        public MenuItem mnuCalculations = new MenuItem();
        public MenuItem mnuItemCalculationsLength = new MenuItem();

        public ConductorDialogPlugIn()
        {
            ModelAttributesCheckerSettings = new("EL_CONDUCTOR", "EL_CONDUCTOR_MODEL", DialogPlugins.ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);

            Load += ConductorDialogPlugIn_Load;
            RecordChecking += ConductorDialogPlugIn_RecordChecking;
            InitMenu += ConductorDialogPlugIn_InitMenu;
            ModeChanged += ConductorDialogPlugIn_ModeChanging;
        }

        /// <summary>
        /// The button is enabled in NewEntry mode and disabled in every other mode. When the dialog
        /// has no such button, nothing happens.
        /// </summary>
        private void ConductorDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            if(Dialog.Mode == DialogMode.NewEntry && copyLengthButtonExists)
            {
                copyLengthButton.Enabled = true;
            }
            else
            {
                if(copyLengthButtonExists)
                {
                    copyLengthButton.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Reads the product name from the assembly's AssemblyProduct attribute and maps it to a
        /// display title. The title is null when the product manager does not know the name. The
        /// licence is then activated under the module name resource.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly masterDataExtendingPlugin = GetType().Assembly;
            string productName = masterDataExtendingPlugin.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productDisplayName = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(masterDataExtendingPlugin, productDisplayName, Properties.Resources.genModulName);
        }

        private void ConductorDialogPlugIn_InitMenu(object sender, MenuEventArgs e)
        {
            e.Menu.MenuItems.Add(mnuCalculations, Properties.Resources.ConductorDialogPlugInMenuCalculationsText);

            mnuCalculations.MenuItems.Add(mnuItemCalculationsLength, Properties.Resources.ConductorDialogPlugInMenuCopyLengthText);
            // The handler is removed before it is attached, so repeated InitMenu calls keep
            // a single one.
            mnuItemCalculationsLength.Click -= MnuItemCalculationsLength_Click;
            mnuItemCalculationsLength.Click += MnuItemCalculationsLength_Click;
        }

        private void ConductorDialogPlugIn_Load(object sender, EventArgs e)
        {
            // Logger stays null until Load runs; the batch length copy logs through it.
            Logger = LogManager.GetLogger(GetType());
            modelAttributesChecker.Load(this);
            InitializeApiControls();
        }

        private void InitializeApiControls()
        {
            // Both node labels start out with the same empty-text resource until the first record
            // check fills them.
            InitializeLabel(ref startNodeInformationLabel, "$APILABELSTARTNODE", Properties.Resources.ConductorDialogPlugIn_NodeInfoLabel_EmptyText);
            InitializeLabel(ref endNodeInformationLabel, "$APILABELENDNODE", Properties.Resources.ConductorDialogPlugIn_NodeInfoLabel_EmptyText);

            // The copy-length button is optional in the dialog layout. Its click handler is
            // attached and its caption is set only when a control with that name is found.
            if (Dialog.Controls.Contains(copyLengthButtonName))
            {
                copyLengthButton = Dialog.Controls.ApiItem(copyLengthButtonName) as Button;
                copyLengthButton.Click += copyLengthButton_Click;
                copyLengthButton.Text = Properties.Resources.ConductorDialogPluginCopyLengthButtonText;

                copyLengthButtonExists = true;
            }
        }

        /// <summary>
        /// Takes the field by ref because it assigns a new wrapper to it. The text is set only when
        /// the named control exists on the dialog.
        /// </summary>
        private void InitializeLabel(ref BelderixApiControl<Label> toInitializeLabel, string labelName, string initializeLabelText)
        {
            toInitializeLabel = new BelderixApiControl<Label>(labelName, Dialog);
            toInitializeLabel.ApplyStandard();

            if (toInitializeLabel.HasControl())
            {
                toInitializeLabel.Invoke(label => label.Text = initializeLabelText);
            }
        }

        private void ConductorDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // The model check runs before the labels are refreshed, so the labels always reflect
            // the record state after checking.
            modelAttributesChecker.Check(this, sender, e);
            RefreshNodeLabels();
        }

        private void RefreshNodeLabels()
        {
            // Loads the feature again from its class by the record's FID. A null result reaches
            // GetInfoNodeFeature, which then returns null, so both labels fall back to the empty
            // text.
            Feature feature = Dialog.FeatureClass.GetFeature(Dialog.Record.Fid());

            RefreshInfoNodeLabel(startNodeInformationLabel, GetInfoNodeFeature(feature, true));
            RefreshInfoNodeLabel(endNodeInformationLabel, GetInfoNodeFeature(feature, false));
        }

        private Feature GetInfoNodeFeature(Feature currentFeature, bool returnStartPoint)
        {
            if (currentFeature == null)
            {
                return null;
            }

            // Either exterior point can come back null. In that case the matching label shows the
            // empty text.
            UtilityLine.GetExteriorPointsOfLine(currentFeature, out UtilityPoint startPoint, out UtilityPoint endPoint);

            return returnStartPoint ? startPoint?.AttrFeature : endPoint?.AttrFeature;
        }

        private void copyLengthButton_Click(object sender, EventArgs e)
        {
            Feature feature = Dialog.FeatureClass.GetFeature(Dialog.Record.Fid());
            // Called by CopyLength only when CONDUCTOR_LENGTH already holds a value. The Yes/No
            // prompt defaults to No, so pressing Enter keeps the existing length.
            bool overwriteFnunction(long fid)
            {
                const MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                const MessageBoxIcon icon = MessageBoxIcon.Question;
                const MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button2;
                DialogResult dialogResult = MessageBox.Show(Properties.Resources.ConductorDialogPlugInCopyLengthAlreadyExistsOverwriteText, Properties.Resources.ConductorDialogPlugInCopyLengthAlreadyExistsOverwriteCaption, buttons, icon, defaultButton);

                return dialogResult == DialogResult.Yes;
            }
            
            CopyLength(feature, overwriteFnunction);
        }

        private void MnuItemCalculationsLength_Click(object sender, MenuItemClickEventArgs e)
        {
            // The multi-execution helper calls this once per selected feature. The result reports
            // the same feature as both input and output.
            MultiExecutionResult executeFunction(Feature feature, MultiExecutionHandler handler, MultiExecutionSettings settings)
            {
                // In batch mode an existing length is never overwritten; the skipped FID is
                // written to the info log instead.
                bool overwriteFunction(long fid)
                {
                    Logger.Info(string.Format(Properties.Resources.ConductorDialogPlugInCopyLengthNotOverwriteInfo, fid));
                    return false;
                }

                CopyLength(feature, overwriteFunction);
                return new MultiExecutionResult(feature, feature);
            }

            MultiExecutionSettings settings = new(Dialog, Logger, Properties.Resources.ConductorDialogPlugInCopyLengthTitle, Properties.Resources.ConductorDialogPlugInCopyLengthText, Dialog.FeatureClass.Name, Properties.Resources.genModulName, executeFunction);
            MultiExecutionHelper.Execute(settings);

            // Refreshes the record so the dialog shows the lengths written during the batch.
            Dialog.Record.Refresh();
        }

        /// <summary>
        /// The overwrite callback is asked only when CONDUCTOR_LENGTH is not null, because the ||
        /// operator short-circuits. The length is the sum over the conductor's utility features,
        /// which are iterated as UtilityLine. For example, two lines of 12.5 and 7.5 give 20.0. The
        /// feature is then saved and the dialog record refreshed.
        /// </summary>
        private void CopyLength(Feature feature, Func<long, bool> overwrite)
        {
            if (feature.Attributes["CONDUCTOR_LENGTH"].IsDBNull || overwrite(feature.FID))
            {
                UtilityFeatureClass conductorUtilityFeatureClass = UtilityFeatureClassFactory.GetInstance(feature);

                if (conductorUtilityFeatureClass != null)
                {
                    UtilityFeature[] conductorUtilityFeatures = conductorUtilityFeatureClass.GetUtilityFeatures(feature).ToArray();

                    if(conductorUtilityFeatures != null)
                    {
                        double conductorModulLenght = 0.0;

                        // Each element is cast to UtilityLine by the foreach, so every utility
                        // feature of a conductor is expected to be a line.
                        foreach (UtilityLine conductorUtilityFeature in conductorUtilityFeatures)
                        {
                            conductorModulLenght += conductorUtilityFeature.Line.Length;
                        }

                        feature.Attributes["CONDUCTOR_LENGTH"].Value = conductorModulLenght;
                        Dialog.FeatureClass.UpdateFeature(ref feature);
                        Dialog.Record.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Shows the empty text when no record is available or the dialog is query-only. Otherwise
        /// it formats the node description.
        /// </summary>
        private void RefreshInfoNodeLabel(BelderixApiControl<Label> infoLabel, Feature infoFeature)
        {
            string emptyLabelText = Properties.Resources.ConductorDialogPlugIn_NodeInfoLabel_EmptyText;
            string labelText = emptyLabelText;

            if (Dialog.Record.Available && Dialog.Mode != DialogMode.QueryOnly)
            {
                labelText = GetLabelText(infoFeature, emptyLabelText);
            }

            infoLabel.Invoke(label => label.Text = labelText);
        }

        /// <summary>
        /// The format resource receives four arguments in this order: the node's user-friendly
        /// string, its feature-class caption, its nominal voltage and its voltage.
        /// </summary>
        private string GetLabelText(Feature infoFeature, string emptyLabelText)
        {
            if(infoFeature == null)
            {
                return emptyLabelText;
            }

            string infoFeatureClassName = infoFeature.FeatureClass.Caption;
            string nominalVoltageText = GetVoltageText(infoFeature.Attributes["ID_NOMINAL_VOLTAGE"]);
            string voltageText = GetVoltageText(infoFeature.Attributes["ID_VOLTAGE"]);

            return string.Format(Properties.Resources.ConductorDialogPlugIn_InfoNodeTextFormat, infoFeature.ToUserFriendlyString(stringConverterFactory), infoFeatureClassName, nominalVoltageText, voltageText);
        }

        /// <summary>
        /// A null voltage ID gives an empty string. Any other ID is looked up by its long value in
        /// the EL_VOLTAGE_TBD domain entries, and that entry's text is returned.
        /// </summary>
        private string GetVoltageText(Attribute voltageId)
        {
            if (voltageId.IsDBNull)
            {
                return string.Empty;
            }

            return Dialog.Connection.Domains.Get("EL_VOLTAGE_TBD").Entries[voltageId.ValueLong].Value;
        }
    }
}
