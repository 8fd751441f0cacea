/*
 * Extends the pipe dialog with start and end node information labels, two pipe length
 * calculations, and buttons that pick hydraulic and static sections on the map. Load looks up each
 * optional control by name, sets a matching Exists flag when it is found and wires its click
 * handler; later handlers check those flags before they touch a control. RecordChecking refreshes
 * the node labels from the line's exterior points, and pointTypeFunctions turns each node's type
 * into domain text. Each length operation has a single-record button and a multi-record menu item
 * run through MultiExecutionHelper. Both forms share CopyLength or CalculatePipeLength and differ
 * only in the callback that decides overwriting or reports errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;
using Product = Autodesk.Map.IM.Config.Product;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources.Tiff;
using Autodesk.Map.IM.Utilities;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Controllers;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.DistrictHeating.Controllers;
using BELDERIX.IM.CH.DistrictHeating.Functions;
using log4net;
using static BELDERIX.IM.CH.DistrictHeating.Properties.Resources;
using static BELDERIX.IM.API.Controllers.BelderixApiControlLabelExtensions;
using Button = Autodesk.Map.IM.Forms.Button;
using Domain = Autodesk.Map.IM.Data.Domain;
using Label = Autodesk.Map.IM.Forms.Label;
using Math = System.Math;

namespace BELDERIX.IM.CH.DistrictHeating.DialogPlugIns
{
    #region DhPipeDialog
    
    internal class DhPipeDialogPlugin : DialogPlugIn
    {
        #region Fields

        private ILog logger;
        /// <summary>
        /// Set in the constructor only when running inside the map product; the map-selection
        /// buttons are enabled only while this is true.
        /// </summary>
        private bool isMapConnect;

        private BelderixApiControl<Label> startNodeInformationLabel;
        /// <summary>
        /// Each Exists flag here is set in Load or InitializeLabels only when the dialog defines
        /// the named control, so handlers can skip controls the dialog does not have.
        /// </summary>
        private bool startNodeInformationLabelExists;
        private BelderixApiControl<Label> endNodeInformationLabel;
        private bool endNodeInformationLabelExists;

        private const string btnMapSelectHydraulicSectionName = "$DHMAPSELECTHYDRAULICSECTION";
        private Button btnMapSelectHydraulicSection;
        private bool btnMapSelectHydraulicSectionExists;

        private const string btnMapSelectStaticSectionName = "$DHMAPSELECTSTATICSECTION";
        private Button btnMapSelectStaticSection;
        private bool btnMapSelectStaticSectionExists;

        private Button copyLengthButton;
        private bool copyLengthButtonExists;
        private const string copyLengthButtonName = "$DHCOPYLENGTH";

        private Button calculatePipeLengthButton;
        private bool calculatePipeLengthButtonExists;
        private const string calculatePipeLengthButtonName = "$DHCALCULATEPIPELENGTH";

        private string startNodeInformationLabelName = "$APILABELSTARTNODE";
        private string endNodeInformationLabelName = "$APILABELENDNODE";

        /// <summary>
        /// Maps a point feature class name to a function that renders that node's type as text from
        /// its class-specific domain. GetLabelText indexes this by the node's class name, so only
        /// these seven classes have a type lookup.
        /// </summary>
        private Dictionary<string, Func<Feature, string>> pointTypeFunctions =
            new Dictionary<string, Func<Feature, string>>
        {
            { "DH_ARMATURE",
                feature => GetDomainValue(feature, "ID_ARMATURE_TYPE", "DH_ARMATURE_TYPE_TBD")},
            { "DH_FEEDER",
                feature => GetDomainValue(feature, "ID_FEEDER_TYPE", "DH_FEEDER_TYPE_TBD")},
            { "DH_FITTING",
                feature => GetDomainValue(feature, "ID_FITTING_TYPE", "DH_FITTING_TYPE_TBD")},
            { "DH_FIXTURE",
                feature => GetDomainValue(feature, "ID_FIXTURE_TYPE", "DH_FIXTURE_TYPE_TBD")},
            { "DH_INTERMEDIATE_POINT",
                feature => GetDomainValue(feature, "ID_INTERMEDIATE_POINT_TYPE", "DH_INTERM_POINT_TYPE_TBD")},
            { "DH_LEAKAGE_LOCATING",
                feature => GetDomainValue(feature, "ID_LEAKAGE_LOCATING_TYPE", "DH_LEAKAGE_LOCATING_TYPE_TBD")},
            { "DH_STATICS_POINT",
                feature => GetDomainValue(feature, "ID_STATICS_POINT_TYPE", "DH_STATICS_POINT_TYPE_TBD")}
        };

        #endregion

        #region Members

        /// <summary>
        /// The Calculations menu and its two items; InitMenu adds them to the dialog menu and binds
        /// their click handlers.
        /// </summary>
        public MenuItem mnuCalculations = new MenuItem();
        public MenuItem mnuItemCalculationsPipeLength = new MenuItem();
        public MenuItem mnuItemCalculationsCopyLength = new MenuItem();

        #endregion

        /// <summary>
        /// Only subscribes to dialog events and records the running product; the named controls are
        /// looked up later in Load.
        /// </summary>
        public DhPipeDialogPlugin()
        {
            new DhNetworkAreaLocator(this);
            Load += DhPipeDialogPlugin_Load;
            ModeChanged += DhPipeDialogPlugIn_ModeChanging;

            //main menu
            InitMenu += DhPipeDialogPlugin_InitMenu;

            RecordChecking += DhPipeDialogPlugin_RecordChecking;

            // Ansicht, Öffnen im Map, Ausschalten der Knöpfe (auf WS ausgeschaltet)
            if (ProductInfo.CurrentlyRunning == Product.IndustryMasterMap)
            {
                this.isMapConnect = true;
            }
        }

        /// <summary>
        /// Reads the assembly's product attribute and resolves its display title through the
        /// product manager, which gives null when no product matches. It then asks the license
        /// manager to activate the module license; the plugin counts as available only when that
        /// call returns true.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var currentAssembly = this.GetType().Assembly;
            var productAttribute = currentAssembly.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>().FirstOrDefault();
            string product = productAttribute.Product;
            string displayName = ProductManager.GetInstance().GetProductByName(product)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(
                currentAssembly,
                displayName,
                genModulName);
        }

        /// <summary>
        /// Menü Kalkulationen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DhPipeDialogPlugin_InitMenu(object sender, MenuEventArgs e)
        {
            e.Menu.MenuItems.Add(this.mnuCalculations, PipeDialogPlugInMenuCalculationsText);

            this.mnuCalculations.MenuItems.Add(this.mnuItemCalculationsPipeLength, PipeDialogPlugInMenuCalculationsPipeLengthText);
            this.mnuCalculations.MenuItems.Add(this.mnuItemCalculationsCopyLength, PipeDialogPlugInMenuCalculationsCopyLengthText);

            // Removing each handler before adding it keeps a single subscription when InitMenu
            // runs more than once, so one click never runs a calculation twice.
            this.mnuItemCalculationsPipeLength.Click -= new MenuItemClickEventHandler(this.MnuItemCalculatePipeLength_Click);
            this.mnuItemCalculationsPipeLength.Click += new MenuItemClickEventHandler(this.MnuItemCalculatePipeLength_Click);
            this.mnuItemCalculationsCopyLength.Click -= new MenuItemClickEventHandler(this.MnuItemCalculationsCopyLength_Click);
            this.mnuItemCalculationsCopyLength.Click += new MenuItemClickEventHandler(this.MnuItemCalculationsCopyLength_Click);
        }

        private void DhPipeDialogPlugin_Load(object sender, EventArgs e)
        {
            this.logger = LogManager.GetLogger(GetType());

            // Labels are set up first so they already show the empty-node text before the first
            // record check.
            InitializeLabels();

            // The copy-length button is bound only if the dialog defines a control of that name;
            // its caption comes from resources.
            if (Dialog.Controls.Contains(copyLengthButtonName))
            {
                copyLengthButton = Dialog.Controls.ApiItem(copyLengthButtonName) as Button;
                copyLengthButton.Click += CopyLengthButton_Click;
                copyLengthButton.Text = PipeDialogPluginCopyLengthButtonText;
                copyLengthButtonExists = true;
            }

            if (Dialog.Controls.Contains(calculatePipeLengthButtonName))
            {
                calculatePipeLengthButton = Dialog.Controls.ApiItem(calculatePipeLengthButtonName) as Button;
                calculatePipeLengthButton.Click += CalculatePipeLengthButton_Click;
                calculatePipeLengthButton.Text = PipeDialogPlugincalculatePipeLengthButtonText;
                calculatePipeLengthButtonExists = true;
            }

            //Selektion im Map
            //hydr. Segment
            if (Dialog.Controls.Contains(btnMapSelectHydraulicSectionName))
            {
                this.btnMapSelectHydraulicSectionExists = true;
                this.btnMapSelectHydraulicSection = Dialog.Controls.ApiItem(btnMapSelectHydraulicSectionName) as Button;
                // Both map-selection buttons show the map image; whether they are enabled is
                // decided in the mode change handler.
                this.btnMapSelectHydraulicSection.Desktop.Image = TiffFactory.GetImage(TiffNames.MAP, true);
                this.btnMapSelectHydraulicSection.Click += this.BtnMapSelectHydraulicSection_Click;
            }
            //stat. Segment
            if (Dialog.Controls.Contains(btnMapSelectStaticSectionName))
            {
                this.btnMapSelectStaticSectionExists = true;
                this.btnMapSelectStaticSection = Dialog.Controls.ApiItem(btnMapSelectStaticSectionName) as Button;
                this.btnMapSelectStaticSection.Desktop.Image = TiffFactory.GetImage(TiffNames.MAP, true);
                this.btnMapSelectStaticSection.Click += this.BtnMapSelectStaticSection_Click;
            }
        }

        private void InitializeLabels()
        {
            if (Dialog.Controls.Contains(startNodeInformationLabelName))
            {
                // Both labels start with the empty-node text; RefreshNodeLabels later replaces it
                // with node details.
                InitializeLabel(ref startNodeInformationLabel, startNodeInformationLabelName, PipeDialogPlugIn_NodeInfoLabel_EmptyText);
                startNodeInformationLabelExists = true;
            }

            if (Dialog.Controls.Contains(endNodeInformationLabelName))
            {
                InitializeLabel(ref endNodeInformationLabel, endNodeInformationLabelName, PipeDialogPlugIn_NodeInfoLabel_EmptyText);
                endNodeInformationLabelExists = true;
            }
        }

        /// <summary>
        /// Passed by ref so the caller's field receives the new wrapper. The wrapper is bound to
        /// the named dialog control and ApplyStandard is called on it; the text is set only when
        /// the wrapper resolved an actual control.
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

        /// <summary>
        /// Runs on every record check, so the node labels always follow the record currently shown.
        /// </summary>
        private void DhPipeDialogPlugin_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            RefreshNodeLabels();
        }

        private void RefreshNodeLabels()
        {
            // Fetches the feature for the current record's FID; a null result becomes a null node
            // in GetInfoNodeFeature, and the label then shows the default text.
            var currentFeature = Dialog.FeatureClass.GetFeature(Dialog.Record.Fid());

            if (startNodeInformationLabelExists)
            {
                RefreshInfoNodeLabel(startNodeInformationLabel, GetInfoNodeFeature(currentFeature, true));
            }

            if (endNodeInformationLabelExists)
            {
                RefreshInfoNodeLabel(endNodeInformationLabel, GetInfoNodeFeature(currentFeature, false));
            }
        }

        private UtilityPoint GetInfoNodeFeature(Feature currentFeature, bool returnStartPoint)
        {
            if (currentFeature is null)
            {
                return null;
            }

            // The exterior points are the line's start and end nodes; returnStartPoint selects
            // which of the two is shown.
            UtilityLine.GetExteriorPointsOfLine(currentFeature, out UtilityPoint startFeature, out UtilityPoint endFeature);

            return returnStartPoint ? startFeature : endFeature;
        }

        private void RefreshInfoNodeLabel(BelderixApiControl<Label> infoLabel, UtilityPoint infoFeature)
        {
            var defaultLabelText = PipeDialogPlugIn_NodeInfoLabel_EmptyText;

            // With no record available, or while inserting, the label shows the empty text instead
            // of node details.
            if (!Dialog.Record.Available || Dialog.Mode == DialogMode.Insert)
            {
                infoLabel.Invoke(label => label.Text = defaultLabelText);
                return;
            }

            var labelText = GetLabelText(infoFeature, defaultLabelText);

            infoLabel.Invoke(label => label.Text = labelText);
        }

        private string GetLabelText(UtilityPoint infoFeature, string defaulText)
        {
            // A null node, or a node without an attribute feature, yields the default text.
            if (infoFeature?.AttrFeature is null)
            {
                return defaulText;
            }

            var attrFeature = infoFeature.AttrFeature;
            var geomFeature = infoFeature.GeomFeature;

            var caption = attrFeature.FeatureClass.Caption;
            var featureId = attrFeature.FID;
            var nameOrNumber = attrFeature.Attributes["NAME_NUMBER"]?.ValueString;
            // Looks up the node's class in pointTypeFunctions and runs its domain lookup on the
            // node's attribute feature.
            var type = pointTypeFunctions[attrFeature.FeatureClass.Name](attrFeature);
            // The height is read from the geometry feature's Z attribute and falls back to "-"
            // when the attribute lookup returns null.
            var height = geomFeature.Attributes["Z"]?.ValueString ?? "-";

            // The format arguments, in order, are the class caption, the FID, the name or number,
            // the type and the height.
            return string.Format(
                PipeDialogPlugIn_InfoNodeTextFormat,
                caption, featureId, nameOrNumber, type, height);
        }

        /// <summary>
        /// Returns "-" at each failing step: a null feature, an empty domain attribute, an unknown
        /// domain, or an id missing from the domain. Otherwise it returns the entry's text. For
        /// example, a fixture with ID_FIXTURE_TYPE = 3, where the DH_FIXTURE_TYPE_TBD domain has
        /// entry 3, gives that entry's value.
        /// </summary>
        private static string GetDomainValue(Feature feature, string domainAttributeName, string domainName)
        {
            string defaultValue = "-";

            if (feature is null)
            {
                return defaultValue;
            }

            var domainValueId = feature.Attributes[domainAttributeName]?.ValueNullableLong;

            if (!domainValueId.HasValue)
            {
                return defaultValue;
            }

            if (!feature.FeatureClass.Connection.Domains.Contains(domainName))
            {
                return defaultValue;
            }

            Domain domain = feature.FeatureClass.Connection.Domains.Get(domainName);

            if (!domain.Entries.Contains(domainValueId.Value))
            {
                return defaultValue;
            }

            string domainValue = domain.Entries[domainValueId.Value].Value;

            return domainValue;
        }

        private void DhPipeDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            // The copy-length button is enabled only in Display mode. The map-selection buttons
            // are enabled only in Display mode and only when isMapConnect is set; in every other
            // case both are disabled.
            if (this.Dialog.Mode == DialogMode.Display)
            {   //Wenn Standardwerte rein geladen werden, dann button nicht ausglendet
                if (this.copyLengthButtonExists)
                {
                    this.copyLengthButton.Enabled = true;
                }
            }
            else
            {
                if (this.copyLengthButtonExists)
                {
                    this.copyLengthButton.Enabled = false;
                }
            }

            if (this.Dialog.Mode == DialogMode.Display)
            {
                if (this.isMapConnect)
                {
                    if (this.btnMapSelectHydraulicSectionExists)
                    {
                        this.btnMapSelectHydraulicSection.Enabled = true;
                    }
                    if (this.btnMapSelectStaticSectionExists)
                    {
                        this.btnMapSelectStaticSection.Enabled = true;
                    }
                }
                else
                {
                    if (this.btnMapSelectHydraulicSectionExists)
                    {
                        this.btnMapSelectHydraulicSection.Enabled = false;
                    }
                    if (this.btnMapSelectStaticSectionExists)
                    {
                        this.btnMapSelectStaticSection.Enabled = false;
                    }
                }
            }
            else
            {
                if (this.btnMapSelectHydraulicSectionExists)
                {
                    this.btnMapSelectHydraulicSection.Enabled = false;
                }
                if (this.btnMapSelectStaticSectionExists)
                {
                    this.btnMapSelectStaticSection.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Länge von der LINE auf der DhPipeDialogPlugin kopieren
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopyLengthButton_Click(object sender, EventArgs e)
        {
            // The current record's feature; CopyLength returns at once if it is null.
            var pipe = Dialog.FeatureClass.GetFeature(Dialog.Record.Fid());

            // Asks the user before replacing an existing uncoiled length. No is the default
            // button, so pressing Enter keeps the old value.
            bool OverwriteQuestion(long fid) =>
                MessageBox.Show(
                    PipeDialogPlugInCopyLengthAlreadyExistsOverwriteQuestion,
                    GB_Length_MsgBox_Question,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.Yes;

            CopyLength(pipe, OverwriteQuestion);
        }

        /// <summary>
        /// Länge von der LINE auf der DhPipeDialogPlugin kopieren in den selektierten Pipes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MnuItemCalculationsCopyLength_Click(object sender, MenuItemClickEventArgs e)
        {
            // The per-feature action MultiExecutionHelper runs on the selected pipes. Its
            // overwrite callback logs the FID and returns false, so in bulk runs a pipe that
            // already has an uncoiled length is never changed.
            MultiExecutionResult Action(Feature feature, MultiExecutionHandler handler, MultiExecutionSettings settings)
            {
                CopyLength(feature, fid =>
                    {
                        this.logger.Info(string.Format(PipeDialogPlugInCopyLengthNotOverwriteInfo, fid));
                        return false;
                    });

                return new MultiExecutionResult(feature, feature);
            }

            MultiExecutionHelper.Execute(
                new MultiExecutionSettings(
                Dialog,
                logger,
                PipeDialogPlugInCopyLengthTitle,
                PipeDialogPlugInCopyLengthText,
                Dialog.FeatureClass.Name,
                genModulName,
                Action));

            // Reloads the shown record so values written during the run become visible.
            Dialog.Record.Refresh();
        }

        /// <summary>
        /// Sums the LENGTH of every DH_LINE feature whose FID_ATTR equals the pipe's FID and writes
        /// the total to PIPE_LENGTH_UNCOILED. If that attribute already holds a value, the
        /// overwrite callback decides; false leaves the pipe untouched. Example: lines of 12.5 and
        /// 7.5 give 20.0; when no line matches, 0 is written.
        /// </summary>
        private void CopyLength(Feature feature, Func<long, bool> overwrite)
        {
            if (feature is null)
            {
                return;
            }

            var featureClass = feature.FeatureClass.Connection.FeatureClasses["DH_LINE"];

            if (featureClass is null)
            {
                return;
            }

            // True when PIPE_LENGTH_UNCOILED already holds a value, which means the overwrite
            // callback must agree before anything is written.
            bool interpolate = !feature.Attributes["PIPE_LENGTH_UNCOILED"].IsDBNull;

            if (interpolate && !overwrite(feature.FID))
            {
                return;
            }

            var features = featureClass.GetFeatures("FID_ATTR = " + feature.FID);
            var length = 0.0;

            foreach (Feature f in features)
            {
                length += f.Attributes["LENGTH"].ValueDouble;
            }

            feature.Attributes["PIPE_LENGTH_UNCOILED"].Value = length;
            // The feature is passed by ref to the dialog's feature class for the update, and then
            // the shown record is refreshed.
            Dialog.FeatureClass.UpdateFeature(ref feature);
            Dialog.Record.Refresh();
        }

        /// <summary>
        /// Länge über die Koordinaten der Line berechnen (Start- und Endpunkt)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MnuItemCalculatePipeLength_Click(object sender, MenuItemClickEventArgs e)
        {
            MultiExecutionResult Action(Feature feature, MultiExecutionHandler handler, MultiExecutionSettings settings)
            {
                // Errors go to the multi-execution handler under the pipe's FID, so they are
                // collected for the whole run instead of shown one at a time.
                CalculatePipeLength(feature, (fid, msg) => handler.AddError(fid, msg));
                return new MultiExecutionResult(feature, feature);
            }

            MultiExecutionHelper.Execute(
                new MultiExecutionSettings(
                Dialog,
                logger,
                PipeDialogPlugInCalculationsPipeLengthTitle,
                PipeDialogPlugInCalculationsPipeLengthText,
                Dialog.FeatureClass.Name,
                genModulName,
                Action));

            Dialog.Record.Refresh();
        }

        private void CalculatePipeLengthButton_Click(object sender, EventArgs e)
        {
            var feature = Dialog.FeatureClass.GetFeature(Dialog.Record.Fid());
            if (feature is null)
            {
                return;
            }
            // In the single-record case, each error appears in its own message box.
            void ErrorHandler(long fid, string msg) =>
                MessageBox.Show(msg,
                    PipeDialogPlugInCalculatePipeLengthMessageTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

            CalculatePipeLength(feature, ErrorHandler);
        }

        /// <summary>
        /// Sums the length of every utility line of the feature and writes the total to
        /// TOTAL_PIPE_LENGTH. If any line has a missing end point, or a missing Z at either end, it
        /// reports an error and returns without writing anything, even for lines already summed.
        /// </summary>
        private void CalculatePipeLength(Feature feature, Action<long, string> errorAction)
        {
            var sumKm = 0.0;

            foreach (UtilityFeature uf in UtilityFeatureClassFactory.GetInstance(feature).GetUtilityFeatures(feature))
            {
                // Every utility feature of a pipe is cast to a line.
                UtilityLine line = (UtilityLine)uf;
                UtilityPoint endpoint = line.GetEndPoint();
                UtilityPoint startpoint = line.GetStartPoint();

                if (endpoint is null || startpoint is null)
                {
                    errorAction(feature.FID, PipeDialogPlugInCalculationsPipeLengthErrNullValue);

                    return;
                }
                if (endpoint.GeomFeature.Attributes["Z"].IsDBNull ||
                    startpoint.GeomFeature.Attributes["Z"].IsDBNull )
                {
                    errorAction(feature.FID, PipeDialogPlugInCalculationsPipeLengthErrElevation);

                    return;
                }
                // Equal heights use the plan length directly. Otherwise the slope length is
                // sqrt(plan² + dz²); for example, a plan length of 3 and a height difference of 4
                // give 5.
                if (endpoint.GeomFeature.Attributes["Z"].ValueDouble ==
                    startpoint.GeomFeature.Attributes["Z"].ValueDouble)
                {
                    sumKm += line.Line.Length;
                }
                else
                {
                    sumKm += Math.Sqrt((Math.Pow(line.Line.Length, 2) +
                        Math.Pow(endpoint.GeomFeature.Attributes["Z"].ValueDouble -
                        startpoint.GeomFeature.Attributes["Z"].ValueDouble, 2)));
                }
            }

            // Read before writing so the log can note that an existing total was replaced; the
            // value is overwritten in either case.
            var overwrite = !feature.Attributes["TOTAL_PIPE_LENGTH"].IsDBNull;

            feature.Attributes["TOTAL_PIPE_LENGTH"].Value = sumKm;
            feature.FeatureClass.UpdateFeature(ref feature);

            if (overwrite)
            {
                logger.Info(string.Format(
                    PipeDialogPlugInCalculationsPipeLengthOverwriteInfo,
                    feature.FID));
            }

            return;
        }

        /// <summary>
        /// Neue Buttons in der Rohr und im RohrPunktDialog für die Selektion im Map
        /// hydraulisches Segment
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMapSelectHydraulicSection_Click(object sender, EventArgs e)
        {
            // Builds the map-selection helper for the current feature and passes
            // FID_HYDRAULIC_SECTION as the target attribute of the chosen section.
            var mapSelect = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));

            mapSelect.MapChooseHydraulicSection("FID_HYDRAULIC_SECTION");

            // Refresh shows the new value, and Activate brings the dialog back to the front after
            // the map interaction.
            Dialog.Refresh();
            Dialog.Activate();
        }

        /// <summary>
        /// Neue Buttons in der Rohr und im RohrPunktDialog für die Selektion im Map
        /// statisches Segment
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMapSelectStaticSection_Click(object sender, EventArgs e)
        {
            // Works like the hydraulic case, but the target attribute is FID_STATIC_SECTION.
            var mapSelect = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));

            mapSelect.MapChooseStaticSection("FID_STATIC_SECTION");

            Dialog.Refresh();
            Dialog.Activate();
        }
    }

    #endregion
}
