/*
 * Runs the label editing commands inside a Map IM document. The constructor fills a dictionary
 * that maps seven command names to handlers. The Load event registers each entry with the command
 * adapter and the command registry, and Unload unregisters it for the same document name. Each
 * handler passes a callback to Application.Interaction. The callback builds a new LabelsLogic for
 * the active document and either delegates straight to it or gets labels first, shows a dialog,
 * and applies the chosen change to each feature listed by the dialog. GBLABEL instead asks for a
 * keyword and dispatches to one of the same callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.CommandRegistry.API;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Map.PromptResults;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.MAP.BOXtools.Labels.EditBasePoints;
using BELDERIX.IM.MAP.BOXtools.Labels.EditLabelDef;
using BELDERIX.IM.MAP.BOXtools.Labels.RotateLabels;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.MAP.BOXtools.Labels
{
    public class LabelEditPlugIn : DocumentPlugIn
    {
        /// <summary>
        /// Six of these names are exposed through the public properties below for the ribbon
        /// buttons. GBLABEL is only registered here and has no button, so it is reached by typing
        /// it.
        /// </summary>
        private const string CMDLABELORIENTATION = "GB_LABEL_ORIENTATION";
        private const string CMDLABELBASELINE = "GB_LABEL_BASELINE";
        private const string CMDLABELOBJECT = "GB_LABEL_OBJECT";
        private const string CMDLABELINFO = "GB_LABEL_INFO";
        private const string CMDLABELALIGNMENT = "GB_LABEL_ALIGNMENT";
        private const string CMDLABELLABELDEF = "GB_LABEL_LABELDEF";
        private const string CMDLABEL = "GBLABEL";
        public static string CmdLabelOrientation => CMDLABELORIENTATION;
        public static string CmdLabelBaseline => CMDLABELBASELINE;
        public static string CmdLabelObject => CMDLABELOBJECT;
        public static string CmdLabelInfo => CMDLABELINFO;
        public static string CmdLabelAlignment => CMDLABELALIGNMENT;
        public static string CmdLabelLabelDef => CMDLABELLABELDEF;

        /// <summary>
        /// Keyed by command name. Dictionary.Add throws on a duplicate key, so every command name
        /// must be distinct, or construction fails.
        /// </summary>
        private Dictionary<string, CommandExecute> internalCommands = new Dictionary<string, CommandExecute>();

        public LabelEditPlugIn()
        {
            Load += LabelEditPlugIn_Load;
            Unload += LabelEditPlugIn_Unload;

            // The list is filled in the constructor so that it is already complete when the Load
            // event registers its entries.
            InitList();
        }

        /// <summary>
        /// Same product-to-feature lookup as the ribbon's license check, but the activation result
        /// is returned without writing any message.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            System.Reflection.Assembly licenseAssembly = this.GetType().Assembly;
            string productName = licenseAssembly.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            string featureName = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(licenseAssembly, featureName, Properties.Resources.genModulName);
        }

        private void InitList()
        {
            internalCommands.Add(CMDLABEL, new CommandExecute(LabelSetRotationViaCommand_DoCommand));
            internalCommands.Add(CmdLabelOrientation, new CommandExecute(LabelSetRotation_DoCommand));
            internalCommands.Add(CmdLabelBaseline, new CommandExecute(LabelSetBaseLine_DoCommand));
            internalCommands.Add(CmdLabelObject, new CommandExecute(LabelSetOrientationFromObject_DoCommand));
            internalCommands.Add(CmdLabelInfo, new CommandExecute(LabelOpenInfo_DoCommand));
            internalCommands.Add(CmdLabelAlignment, new CommandExecute(LabelSetAlignment_DoCommand));
            internalCommands.Add(CmdLabelLabelDef, new CommandExecute(LabelSetLabelDef_DoCommand));
        }
        private void LabelEditPlugIn_Load(object sender, EventArgs e)
        {
            // For each command, we execute RegisterCommand
            internalCommands.ToList().ForEach(item => RegisterCommand(item.Key, item.Value));
        }
        private void LabelEditPlugIn_Unload(object sender, EventArgs e)
        {
            // For each command, we execute UnregisterCommand
            internalCommands.ToList().ForEach(item => UnregisterCommand(item.Key));
        }

        /// <summary>
        /// Both services are taken from the application's service container. If either one is
        /// missing, nothing is registered and false is returned. Otherwise the command goes into
        /// the adapter's command map with the same text as global and local name, the
        /// ActiveDocumentOnly flag and a newly generated GUID. It is then registered under the
        /// current document's name, and the registry's result is returned.
        /// </summary>
        private bool RegisterCommand(string command, CommandExecute action)
        {
            ICommandRegistry commandRegistry = Document.ApplicationObject.Services.GetService(typeof(ICommandRegistry)) as ICommandRegistry;
            ICommandAdapter commandAdapter = Document.ApplicationObject.Services.GetService(typeof(ICommandAdapter)) as ICommandAdapter;

            if (commandAdapter != null && commandRegistry != null)
            {
                List<TBCommandAttribute> commands = new List<TBCommandAttribute>();

                TBCommandAttribute commandCircles = new TBCommandAttribute(command, command, TBCommandFlags.ActiveDocumentOnly, Guid.NewGuid().ToString());

                // The same delegate is given to both the adapter entry and the registry entry.
                commandCircles.CommandExecute = action;
                commands.Add(commandCircles);

                commandAdapter.AddCommandToMap(commands);

                return commandRegistry.Register(command, Document.Name, action);
            }

            return false;
        }
        /// <summary>
        /// Removes the registration made for this document's name from the registry only. Returns
        /// false when the service is missing or when Unregister reports false.
        /// </summary>
        private bool UnregisterCommand(string command)
        {
            ICommandRegistry commandRegistry = Document.ApplicationObject.Services.GetService(typeof(ICommandRegistry)) as ICommandRegistry;
            return commandRegistry != null && commandRegistry.Unregister(command, Document.Name);
        }

        public override void OnInitComplete(object sender, EventArgs e)
        {
            if (ProductInfo.CurrentlyRunning == Product.Acad)
            {
            }
        }

        public override void OnUnload(object sender, EventArgs e)
        {
            // The base class unload runs before the product check.
            base.OnUnload(sender, e);
            if (ProductInfo.CurrentlyRunning == Product.Acad)
            {

            }
        }

        /// <summary>
        /// Lets the user pick one label operation by keyword. An index below zero or past the end
        /// of the keyword list returns without running anything. The case labels match the keys
        /// added above. For example, choosing the second keyword gives index 1, which yields
        /// "BASELINE" and runs LabelSetBaseLine.
        /// </summary>
        public void LabelSetRotationViaCommand_DoCommand(object[] args)
        {
            MapPromptKeywordOptions keywordOpts = new MapPromptKeywordOptions(string.Empty);
            keywordOpts.KeyWordList.Add("ORIENTATION", Properties.Resources.PanelLabelOrientationTitle);
            keywordOpts.KeyWordList.Add("BASELINE", Properties.Resources.PanelLabelBaselineTitle);
            keywordOpts.KeyWordList.Add("OBJECT", Properties.Resources.PanelLabelObjectTitle);
            keywordOpts.KeyWordList.Add("INFO", Properties.Resources.PanelLabelInfoTitle);
            keywordOpts.KeyWordList.Add("ALIGNMENT", Properties.Resources.PanelLabelAlignmentTitle);
            keywordOpts.KeyWordList.Add("LABELDEF", "Labeldefinition anpassen");

            int keywordId = Document.Map.GetKeyword(keywordOpts);
            if (keywordId < 0 || keywordId >= keywordOpts.KeyWordList.Count)
                return;
            string shortcut = keywordOpts.KeyWordList[keywordId].GlobalNameShortCut;
            switch (shortcut)
            {
                case "ORIENTATION":
                    Application.Interaction(LabelSetOrientation);
                    break;
                case "BASELINE":
                    Application.Interaction(LabelSetBaseLine);
                    break;
                case "OBJECT":
                    Application.Interaction(LabelSetOrientationFromObject);
                    break;
                case "INFO":
                    Application.Interaction(LabelOpenInfo);
                    break;
                case "ALIGNMENT":
                    Application.Interaction(LabelSetAlignment);
                    break;
                case "LABELDEF":
                    Application.Interaction(LabelSetLabelDef);
                    break;
            }
        }
        /// <summary>
        /// Each *_DoCommand handler ignores its args and runs its callback through
        /// Application.Interaction.
        /// </summary>
        public void LabelSetRotation_DoCommand(object[] args)
        {
            Application.Interaction(LabelSetOrientation);
        }

        private void LabelSetBaseLine_DoCommand(object[] args)
        {
            Application.Interaction(LabelSetBaseLine);
        }

        private void LabelSetOrientationFromObject_DoCommand(object[] args)
        {
            Application.Interaction(LabelSetOrientationFromObject);

        }
        private void LabelOpenInfo_DoCommand(object[] args)
        {
            Application.Interaction(LabelOpenInfo);
        }
        private void LabelSetAlignment_DoCommand(object[] args)
        {
            Application.Interaction(LabelSetAlignment);
        }
        private void LabelSetLabelDef_DoCommand(object[] args)
        {
            Application.Interaction(LabelSetLabelDef);
        }
        /// <summary>
        /// If no label is selected or picked, nothing happens. With more than one label, a dialog
        /// asks for an angle, and on OK every feature in the dialog's featureList is rotated by
        /// that angle. A single label uses the RotateLabel overload that takes no angle.
        /// </summary>
        private void LabelSetOrientation(object sender, InteractionEventArgs e)
        {
            LabelsLogic labelLogic = new LabelsLogic(Application.Documents.Active);
            List<Feature> labels = labelLogic.SelectMultipleLabelsOrGetSelectedLabels().ToList();

            if (labels.Count < 1) return;

            if (labels.Count > 1)
            {
                DialogRotateLabels dialog = new DialogRotateLabels(Application.Documents.Active, labels);

                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Iterates the dialog's featureList rather than the local labels list, so the
                    // dialog decides which features are rotated.
                    dialog.featureList.ForEach(item => labelLogic.RotateLabel(item.FID, dialog.angle));
                }
            }
            else
            {
                labelLogic.RotateLabel(labels.First().FID);
            }

        }
        /// <summary>
        /// This callback and the next two only build a LabelsLogic for the active document and
        /// delegate to it, with any label selection done inside LabelsLogic.
        /// </summary>
        private void LabelSetBaseLine(object sender, InteractionEventArgs e)
        {
            LabelsLogic labelLogic = new LabelsLogic(Application.Documents.Active);
            labelLogic.AlignWithBaseline();
        }
        private void LabelSetOrientationFromObject(object sender, InteractionEventArgs e)
        {
            LabelsLogic labelLogic = new LabelsLogic(Application.Documents.Active);
            labelLogic.AlignAtObject();
        }
        private void LabelOpenInfo(object sender, InteractionEventArgs e)
        {
            LabelsLogic labelLogic = new LabelsLogic(Application.Documents.Active);
            labelLogic.OpenInfo();
        }
        /// <summary>
        /// Applies the base point chosen in the dialog to each feature in its featureList. If
        /// nothing was selected, or the dialog is not closed with OK, nothing changes.
        /// </summary>
        private void LabelSetAlignment(object sender, InteractionEventArgs e)
        {
            LabelsLogic labelLogic = new LabelsLogic(Application.Documents.Active);
            List<Feature> labels = labelLogic.SelectMultipleLabelsOrGetSelectedLabels().ToList();
            if (labels.Count < 1) return;
            DialogEditBasePoints dialog = new DialogEditBasePoints(Application.Active.Documents.Active, labels);
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Both the horizontal and the vertical part of the base point must be set. If
                // either is null, no label is changed, even after OK.
                if (dialog.selectedBasePoint.horizonal == null || dialog.selectedBasePoint.vertical == null)
                {
                    return;
                }
                dialog.featureList.ForEach(item => labelLogic.ChangeLabelAlignment(item.FID, dialog.selectedBasePoint));
            }
        }
        /// <summary>
        /// Opens the label definition dialog only when at least one label was obtained. Its result
        /// is not inspected here.
        /// </summary>
        private void LabelSetLabelDef(object sender, InteractionEventArgs e)
        {
            Document doc = Application.Active.Documents.Active;
            LabelsLogic labelLogic = new LabelsLogic(Application.Documents.Active);
            List<Feature> labels = labelLogic.SelectMultipleLabelsOrGetSelectedLabels().ToList();
            if (labels.Count > 0)
            {
                DialogEditLabelDef dialog = new DialogEditLabelDef(doc, labels);
                dialog.ShowDialog();
            }
        }
    }
}
