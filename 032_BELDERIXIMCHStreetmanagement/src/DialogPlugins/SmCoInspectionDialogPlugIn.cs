using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Streetmanagement.Controls;
using BELDERIX.IM.CH.Streetmanagement.Domain;
using BELDERIX.IM.CH.Streetmanagement.Helper;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Properties = BELDERIX.IM.CH.Streetmanagement.Properties;

namespace BELDERIX.IM.CH.Streetmanagement.DialogPlugins
{
    /// <summary>
    /// DialogPlugIn <see cref="Feature"/> <see cref="FeatureClass"/> SM_CO_INSPECTION.
    /// </summary>
    public class SmCoInspectionDialogPlugIn : DialogPlugIn
    {
        /// <summary>
        /// Logger interne Variable.
        /// </summary>
        private ILog logger;

        /// <summary>
        /// Aufbau Gruppenwert-Bewertung.
        /// </summary>
        public MenuItem mnuCalcInspection = new MenuItem();

        /// <summary>
        /// Label Control für den Ext.-Wert einer Gruppe "Ober. (Bituminös)".
        /// </summary>
        private GroupValueCalculatedLabel groupValueCalculatedLabelBitBerOberfA;

        /// <summary>
        /// Label Control für den Sev.-Wert einer Gruppe "Ober. (Bituminös)".
        /// </summary>
        private GroupValueCalculatedLabel groupValueCalculatedLabelBitBerOberfS;

        /// <summary>
        /// Button Control zum Kopieren des Ext.- und Sev.-Wertes einer Gruppe "Ober. (Bituminös)".
        /// </summary>
        private GroupValueCopyButton groupValueCopyButtonBitBerOberf;

        /// <summary>
        /// Label Control für den Ext.-Wert einer Gruppe "Belags. (Bituminös)".
        /// </summary>
        private GroupValueCalculatedLabel groupValueCalculatedLabelBitBerBelagsA;

        /// <summary>
        /// Label Control für den Sev.-Wert einer Gruppe "Belags. (Bituminös)".
        /// </summary>
        private GroupValueCalculatedLabel groupValueCalculatedLabelBitBerBelagsS;

        /// <summary>
        /// Button Control zum Kopieren des Ext.- und Sev.-Wertes einer Gruppe "Belags. (Bituminös)".
        /// </summary>
        private GroupValueCopyButton groupValueCopyButtonBitBerBelags;

        /// <summary>
        /// Label Control für den Ext.-Wert einer Gruppe "Belagv. (Bituminös)".
        /// </summary>
        private GroupValueCalculatedLabel groupValueCalculatedLabelBitBerBelagvA;

        /// <summary>
        /// Label Control für den Sev.-Wert einer Gruppe "Belagv. (Bituminös)".
        /// </summary>
        private GroupValueCalculatedLabel groupValueCalculatedLabelBitBerBelagvS;

        /// <summary>
        /// Button Control zum Kopieren des Ext.- und Sev.-Wertes einer Gruppe "Belagv. (Bituminös)".
        /// </summary>
        private GroupValueCopyButton groupValueCopyButtonBitBerBelagv;

        /// <summary>
        /// Label Control für den Ext.-Wert einer Gruppe "Struk. (Bituminös)".
        /// </summary>
        private GroupValueCalculatedLabel groupValueCalculatedLabelBitBerStruktA;

        /// <summary>
        /// Label Control für den Sev.-Wert einer Gruppe "Struk. (Bituminös)".
        /// </summary>
        private GroupValueCalculatedLabel groupValueCalculatedLabelBitBerStruktS;

        /// <summary>
        /// Button Control zum Kopieren des Ext.- und Sev.-Wertes einer Gruppe "Struk. (Bituminös)".
        /// </summary>
        private GroupValueCopyButton groupValueCopyButtonBitBerStrukt;

        /// <summary>
        /// Label Control für den Ext.-Wert einer Gruppe "Mat. (Betonie)".
        /// </summary>
        private GroupValueCalculatedLabel groupValueCalculatedLabelBetBerMatA;

        /// <summary>
        /// Label Control für den Sev.-Wert einer Gruppe "Mat. (Betonie)".
        /// </summary>
        private GroupValueCalculatedLabel groupValueCalculatedLabelBetBerMatS;

        /// <summary>
        /// Button Control zum Kopieren des Ext.- und Sev.-Wertes einer Gruppe "Mat. (Betonie)".
        /// </summary>
        private GroupValueCopyButton groupValueCopyButtonBetBerMat;

        /// <summary>
        /// Label Control für den Ext.-Wert einer Gruppe "Fug. (Betonie)".
        /// </summary>
        private GroupValueCalculatedLabel groupValueCalculatedLabelBetBerFugA;

        /// <summary>
        /// Label Control für den Sev.-Wert einer Gruppe "Fug. (Betonie)".
        /// </summary>
        private GroupValueCalculatedLabel groupValueCalculatedLabelBetBerFugS;

        /// <summary>
        /// Button Control zum Kopieren des Ext.- und Sev.-Wertes einer Gruppe "Fug. (Betonie)".
        /// </summary>
        private GroupValueCopyButton groupValueCopyButtonBetBerFug;

        /// <summary>
        /// Label Control für den Ext.-Wert einer Gruppe "Vs. (Betonie)".
        /// </summary>
        private GroupValueCalculatedLabel groupValueCalculatedLabelBetBerVsA;

        /// <summary>
        /// Label Control für den Sev.-Wert einer Gruppe "Vs. (Betonie)".
        /// </summary>
        private GroupValueCalculatedLabel groupValueCalculatedLabelBetBerVsS;

        /// <summary>
        /// Button Control zum Kopieren des Ext.- und Sev.-Wertes einer Gruppe "Vs. (Betonie)".
        /// </summary>
        private GroupValueCopyButton groupValueCopyButtonBetBerVs;

        /// <summary>
        /// Label Control für den Ext.-Wert einer Gruppe "Ris. (Betonie)".
        /// </summary>
        private GroupValueCalculatedLabel groupValueCalculatedLabelBetBerRisA;

        /// <summary>
        /// Label Control für den Sev.-Wert einer Gruppe "Ris. (Betonie)".
        /// </summary>
        private GroupValueCalculatedLabel groupValueCalculatedLabelBetBerRisS;

        /// <summary>
        /// Button Control zum Kopieren des Ext.- und Sev.-Wertes einer Gruppe "Ris. (Betonie)".
        /// </summary>
        private GroupValueCopyButton groupValueCopyButtonBetBerRis;

        /// <summary>
        /// Menü Control zur Berechnung des Gruppenwertes.
        /// </summary>
        public MenuItem mnuItemCalcGroupValues = new MenuItem();

        /// <summary>
        /// Menü Control zur Berechnung des Zustandswertes.
        /// </summary>
        public MenuItem mnuItemCalcConditionValue = new MenuItem();

        /// <summary>
        /// Button Control zur Berechnung des Zustandswertes.
        /// </summary>
        private ConditionValueCalculateButton conditionValueCalculateButton;

        /// <summary>
        /// Label Control für den berechneten Zustandswert.
        /// </summary>
        private ConditionValueCalculatedLabel conditionValueCalculatedLabel;

        /// <summary>
        /// Eine Collection von Gruppenwerten.
        /// </summary>
        private Dictionary<string, InspectionGroupValue> InspectionGroupValues;

        /// <summary>
        /// Constructor
        /// </summary>
        public SmCoInspectionDialogPlugIn()
        {
            // Init Controls
            conditionValueCalculateButton = new ConditionValueCalculateButton(this);
            // Only construction happens here; InitControl is called from the Load handler.
            conditionValueCalculatedLabel = new ConditionValueCalculatedLabel(this);

            // Register events
            this.RecordChecking += new RecordCheckingEventHandler(SmCoInspectionDialogPlugIn_RecordChecking);
            // Group value controls are built in the Load handler, not here, because they need
            // this.Dialog.FeatureClass.
            this.Load += SmCoInspectionDialogPlugIn_Load;
            this.ModeChanged += new EventHandler(SmCoInspectionDialogPlugIn_ModeChanging);
            this.InitMenu += new MenuEventHandler(SmCoInspectionDialogPlugIn_InitMenu);
        }

        /// <inheritdoc/>
        public sealed override bool LicenseAvailable()
        {
            Assembly assembly = this.GetType().Assembly;
            // Reads the product name from this assembly's AssemblyProductAttribute; the licence is
            // looked up under that name.
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // If no product with that name is registered, the null-conditional yields a null
            // title, and that null is passed on to the licence check.
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            // The result decides whether the plugin may be used at all.
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Properties.Resources.genModulName, false, false);
        }

        /// <summary>
        /// Tritt ein um einen MenuItem für das Hauptmenü von Autodesk Topobase zu erstellen.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void SmCoInspectionDialogPlugIn_InitMenu(object sender, MenuEventArgs e)
        {
            // Builds a submenu with two entries under the main menu. Each entry is wired to its
            // click handler below.
            e.Menu.MenuItems.Add(mnuCalcInspection, Properties.Resources.DlgSmCoInspectionMenuCalcTitle);

            mnuCalcInspection.MenuItems.Add(mnuItemCalcGroupValues, Properties.Resources.DlgSmCoInspectionMenuCalcGroupValues);
            mnuCalcInspection.MenuItems.Add(mnuItemCalcConditionValue, Properties.Resources.DlgSmCoInspectionMenuCalcConditionValue);

            // The click handlers are attached here, not in the constructor, so they exist only
            // after the menu has been initialised.
            mnuItemCalcGroupValues.Click -= new MenuItemClickEventHandler(mnuItemCalcGroupValues_Click);
            mnuItemCalcGroupValues.Click += new MenuItemClickEventHandler(mnuItemCalcGroupValues_Click);
            mnuItemCalcConditionValue.Click -= new MenuItemClickEventHandler(mnuItemCalcConditionValue_Click);
            mnuItemCalcConditionValue.Click += new MenuItemClickEventHandler(mnuItemCalcConditionValue_Click);
        }

        /// <summary>
        /// Tritt auf, wenn das Formularsteuerlement ausgeführt wird.
        /// </summary>
        /// <param name="sender">Der Absender.</param>
        /// <param name="e">Die Ereignisargumente.</param>
        private void SmCoInspectionDialogPlugIn_Load(object sender, EventArgs e)
        {
            // The logger is created here rather than in the constructor. The menu handlers pass it
            // to MultiExecutionSettings, so Load has to have run before either menu command is
            // used.
            logger = LogManager.GetLogger(GetType());
            // The order matters. The group definitions must exist before the controls that look
            // them up are built, and the controls must exist before LoadLabels calls InitControl
            // on them.
            InitInspectionGroupValues();
            InitGroupValueControls();
            LoadLabels();

            // These two controls are created in the constructor, but they are only set up here,
            // once the dialog has loaded.
            conditionValueCalculateButton.InitControl();
            conditionValueCalculatedLabel.InitControl();
        }

        /// <summary>
        /// Tritt auf, wenn der Formularbearbeitungsmodus geändert wird.
        /// </summary>
        /// <param name="sender">Der Absender.</param>
        /// <param name="e">Die Ereignisargumente.</param>
        private void SmCoInspectionDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            // Switching the edit mode can change the displayed record state, so all computed
            // labels and the condition value label are refreshed.
            ReloadLabels();
            conditionValueCalculatedLabel.ReloadLabel();
        }

        /// <summary>
        /// This event fires after the record is loaded or saved
        /// </summary>
        private void SmCoInspectionDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // Runs after a record is loaded or saved, so the displayed group and condition values
            // follow the current record.
            ReloadLabels();
            conditionValueCalculatedLabel.ReloadLabel();
        }

        /// <summary>
        /// Initialisiert eine Collection von Gruppenwerten.
        /// </summary>
        private void InitInspectionGroupValues()
        {
            // The dialog's own feature class is used here, while the menu handlers look up
            // SM_CO_INSPECTION by name from the connection.
            FeatureClass featureClassSmCoInspection = this.Dialog.FeatureClass;

            // Create a new collection containing the groupname, clscode object and groupattribut array construct.
            InspectionGroupValues = new Dictionary<string, InspectionGroupValue>();
            // Each entry pairs a group key with the target attribute for the group value, the
            // source attributes it is computed from, and a lookup table name. Dictionary.Add
            // throws on a duplicate key, so every key here must be unique.
            InspectionGroupValues.Add("BitBerOberfA", new InspectionGroupValue(featureClassSmCoInspection, "ID_DAM_EXT_SURFACE_SMOOTHNESS", new string[] { "ID_POLISHING_EXT", "ID_PERSPIRATION_EXT" }, "SM_CO_DAM_EXTEND_TBD"));
            InspectionGroupValues.Add("BitBerOberfS", new InspectionGroupValue(featureClassSmCoInspection, "ID_DAM_SEV_SURFACE_SMOOTHNESS", new string[] { "ID_POLISHING_SEV", "ID_PERSPIRATION_SEV" }, "SM_CO_DAM_SEVERITY_TBD"));
            InspectionGroupValues.Add("BitBerBelagsA", new InspectionGroupValue(featureClassSmCoInspection, "ID_DAM_EXT_COATING_DAMAGE", new string[] { "ID_ABRASION_EXT", "ID_TEMPERING_EXT", "ID_GRAIN_BREAK_EXT", "ID_DEBONDING_EXT", "ID_POTHOLE_EXT", "ID_OPEN_SEAM_EXT", "ID_TRANSVERSE_CRACK_EXT", "ID_WILD_CRACK_EXT" }, "SM_CO_DAM_EXTEND_TBD", 3));
            InspectionGroupValues.Add("BitBerBelagsS", new InspectionGroupValue(featureClassSmCoInspection, "ID_DAM_SEV_COATING_DAMAGE", new string[] { "ID_ABRASION_SEV", "ID_TEMPERING_SEV", "ID_GRAIN_BREAK_SEV", "ID_DEBONDING_SEV", "ID_POTHOLE_SEV", "ID_OPEN_SEAM_SEV", "ID_TRANSVERSE_CRACK_SEV", "ID_WILD_CRACK_SEV" }, "SM_CO_DAM_SEVERITY_TBD"));
            InspectionGroupValues.Add("BitBerBelagvA", new InspectionGroupValue(featureClassSmCoInspection, "ID_DAM_EXT_COATING_DEFORMATION", new string[] { "ID_RUT_EXT", "ID_BULGE_EXT", "ID_CORRUGATED_DEFORMATION_EXT", "ID_PUSH_DEFORMATION_EXT" }, "SM_CO_DAM_EXTEND_TBD", 3));
            InspectionGroupValues.Add("BitBerBelagvS", new InspectionGroupValue(featureClassSmCoInspection, "ID_DAM_SEV_COATING_DEFORMATION", new string[] { "ID_RUT_SEV", "ID_BULGE_SEV", "ID_CORRUGATED_DEFORMATION_SEV", "ID_PUSH_DEFORMATION_SEV" }, "SM_CO_DAM_SEVERITY_TBD"));
            InspectionGroupValues.Add("BitBerStruktA", new InspectionGroupValue(featureClassSmCoInspection, "ID_DAM_EXT_STRUCTURAL_DAMAGE", new string[] { "ID_TEARING_SUBSIDENCE_EXT", "ID_SUBSIDENCE_EXT", "ID_STAMPED_BORDER_EXT", "ID_FROST_ELEVATION_EXT", "ID_LONGITUDINAL_CRACK_EXT", "ID_NET_CRACK_EXT", "ID_BORDER_CRACK_EXT" }, "SM_CO_DAM_EXTEND_TBD", 3));
            InspectionGroupValues.Add("BitBerStruktS", new InspectionGroupValue(featureClassSmCoInspection, "ID_DAM_SEV_STRUCTURAL_DAMAGE", new string[] { "ID_TEARING_SUBSIDENCE_SEV", "ID_SUBSIDENCE_SEV", "ID_STAMPED_BORDER_SEV", "ID_FROST_ELEVATION_SEV", "ID_LONGITUDINAL_CRACK_SEV", "ID_NET_CRACK_SEV", "ID_BORDER_CRACK_SEV" }, "SM_CO_DAM_SEVERITY_TBD"));
            InspectionGroupValues.Add("BetBerMatA", new InspectionGroupValue(featureClassSmCoInspection, "ID2_DAM_EXT_WASTAGE", new string[] { "ID2_EXFOLIATION_EXT", "ID2_SPALLING_EXT", "ID2_ABRASION_EXT" }, "SM_CO_DAM_EXTEND_TBD", 2));
            InspectionGroupValues.Add("BetBerMatS", new InspectionGroupValue(featureClassSmCoInspection, "ID2_DAM_SEV_WASTAGE", new string[] { "ID2_ABRASION_SEV", "ID2_EXFOLIATION_SEV", "ID2_SPALLING_SEV" }, "SM_CO_DAM_SEVERITY_TBD"));
            InspectionGroupValues.Add("BetBerFugA", new InspectionGroupValue(featureClassSmCoInspection, "ID2_DAM_EXT_EDGE_DAMAGE", new string[] { "ID2_EDGE_DAMAGE_EXT", "ID2_JOINTING_DAM_EXT" }, "SM_CO_DAM_EXTEND_TBD", 2));
            InspectionGroupValues.Add("BetBerFugS", new InspectionGroupValue(featureClassSmCoInspection, "ID2_DAM_SEV_EDGE_DAMAGE", new string[] { "ID2_EDGE_DAMAGE_SEV", "ID2_JOINTING_DAM_SEV" }, "SM_CO_DAM_SEVERITY_TBD"));
            InspectionGroupValues.Add("BetBerVsA", new InspectionGroupValue(featureClassSmCoInspection, "ID2_DAM_EXT_VERTICAL_SLIDE", new string[] { "ID2_SUBSIDENCE_EXT", "ID2_STAGES_EXT", "ID2_PUMPING_EXT", "ID2_BLOW_UP_EXT" }, "SM_CO_DAM_EXTEND_TBD", 3));
            InspectionGroupValues.Add("BetBerVsS", new InspectionGroupValue(featureClassSmCoInspection, "ID2_DAM_SEV_VERTICAL_SLIDE", new string[] { "ID2_SUBSIDENCE_SEV", "ID2_STAGES_SEV", "ID2_PUMPING_SEV", "ID2_BLOW_UP_SEV" }, "SM_CO_DAM_SEVERITY_TBD"));
            InspectionGroupValues.Add("BetBerRisA", new InspectionGroupValue(featureClassSmCoInspection, "ID2_DAM_EXT_CRACK_BREAK", new string[] { "ID2_CRACK_EXT", "ID2_DESTROYED_PLATES_EXT" }, "SM_CO_DAM_EXTEND_TBD", 2));
            InspectionGroupValues.Add("BetBerRisS", new InspectionGroupValue(featureClassSmCoInspection, "ID2_DAM_SEV_CRACK_BREAK", new string[] { "ID2_CRACK_SEV", "ID2_DESTROYED_PLATES_SEV", string.Empty }, "SM_CO_DAM_SEVERITY_TBD"));
        }

        /// <summary>
        /// Initialisiert die <see cref="GroupValueControl"/>s.
        /// </summary>
        private void InitGroupValueControls()
        {
            // The indexer throws KeyNotFoundException if a key is missing, so these keys must
            // match the ones added in InitInspectionGroupValues exactly. That method must
            // therefore run first.
            groupValueCalculatedLabelBitBerOberfA = new GroupValueCalculatedLabel(this, "$APIBITBEROBERFA", InspectionGroupValues["BitBerOberfA"]);
            groupValueCalculatedLabelBitBerOberfS = new GroupValueCalculatedLabel(this, "$APIBITBEROBERFS", InspectionGroupValues["BitBerOberfS"]);
            // Each copy button gets the extent and severity definitions of one group, in that
            // order, so one click writes both values.
            groupValueCopyButtonBitBerOberf = new GroupValueCopyButton(this, "$APIBITBEROBERFCOPY", new InspectionGroupValue[] { InspectionGroupValues["BitBerOberfA"], InspectionGroupValues["BitBerOberfS"] });

            groupValueCalculatedLabelBitBerBelagsA = new GroupValueCalculatedLabel(this, "$APIBITBERBELAGSA", InspectionGroupValues["BitBerBelagsA"]);
            groupValueCalculatedLabelBitBerBelagsS = new GroupValueCalculatedLabel(this, "$APIBITBERBELAGSS", InspectionGroupValues["BitBerBelagsS"]);
            groupValueCopyButtonBitBerBelags = new GroupValueCopyButton(this, "$APIBITBERBELAGSCOPY", new InspectionGroupValue[] { InspectionGroupValues["BitBerBelagsA"], InspectionGroupValues["BitBerBelagsS"] });

            groupValueCalculatedLabelBitBerBelagvA = new GroupValueCalculatedLabel(this, "$APIBITBERBELAGVA", InspectionGroupValues["BitBerBelagvA"]);
            groupValueCalculatedLabelBitBerBelagvS = new GroupValueCalculatedLabel(this, "$APIBITBERBELAGVS", InspectionGroupValues["BitBerBelagvS"]);
            groupValueCopyButtonBitBerBelagv = new GroupValueCopyButton(this, "$APIBITBERBELAGVCOPY", new InspectionGroupValue[] { InspectionGroupValues["BitBerBelagvA"], InspectionGroupValues["BitBerBelagvS"] });

            groupValueCalculatedLabelBitBerStruktA = new GroupValueCalculatedLabel(this, "$APIBITBERSTRUKTA", InspectionGroupValues["BitBerStruktA"]);
            groupValueCalculatedLabelBitBerStruktS = new GroupValueCalculatedLabel(this, "$APIBITBERSTRUKTS", InspectionGroupValues["BitBerStruktS"]);
            groupValueCopyButtonBitBerStrukt = new GroupValueCopyButton(this, "$APIBITBERSTRUKTCOPY", new InspectionGroupValue[] { InspectionGroupValues["BitBerStruktA"], InspectionGroupValues["BitBerStruktS"] });

            groupValueCalculatedLabelBetBerMatA = new GroupValueCalculatedLabel(this, "$APIBETBERMATA", InspectionGroupValues["BetBerMatA"]);
            groupValueCalculatedLabelBetBerMatS = new GroupValueCalculatedLabel(this, "$APIBETBERMATS", InspectionGroupValues["BetBerMatS"]);
            groupValueCopyButtonBetBerMat = new GroupValueCopyButton(this, "$APIBETBERMATACOPY", new InspectionGroupValue[] { InspectionGroupValues["BetBerMatA"], InspectionGroupValues["BetBerMatS"] });

            groupValueCalculatedLabelBetBerFugA = new GroupValueCalculatedLabel(this, "$APIBETBERFUGA", InspectionGroupValues["BetBerFugA"]);
            groupValueCalculatedLabelBetBerFugS = new GroupValueCalculatedLabel(this, "$APIBETBERFUGS", InspectionGroupValues["BetBerFugS"]);
            groupValueCopyButtonBetBerFug = new GroupValueCopyButton(this, "$APIBETBERFUGCOPY", new InspectionGroupValue[] { InspectionGroupValues["BetBerFugA"], InspectionGroupValues["BetBerFugS"] });

            groupValueCalculatedLabelBetBerVsA = new GroupValueCalculatedLabel(this, "$APIBETBERVSA", InspectionGroupValues["BetBerVsA"]);
            groupValueCalculatedLabelBetBerVsS = new GroupValueCalculatedLabel(this, "$APIBETBERVSS", InspectionGroupValues["BetBerVsS"]);
            groupValueCopyButtonBetBerVs = new GroupValueCopyButton(this, "$APIBETBERVSCOPY", new InspectionGroupValue[] { InspectionGroupValues["BetBerVsA"], InspectionGroupValues["BetBerVsS"] });

            groupValueCalculatedLabelBetBerRisA = new GroupValueCalculatedLabel(this, "$APIBETBERRISA", InspectionGroupValues["BetBerRisA"]);
            groupValueCalculatedLabelBetBerRisS = new GroupValueCalculatedLabel(this, "$APIBETBERRISS", InspectionGroupValues["BetBerRisS"]);
            groupValueCopyButtonBetBerRis = new GroupValueCopyButton(this, "$APIBETBERRISCOPY", new InspectionGroupValue[] { InspectionGroupValues["BetBerRisA"], InspectionGroupValues["BetBerRisS"] });
        }

        /// <summary>
        /// Laden der Labels der <see cref="GroupValueControl"/>s.
        /// </summary>
        private void LoadLabels()
        {
            groupValueCalculatedLabelBitBerOberfA.InitControl();
            groupValueCalculatedLabelBitBerOberfS.InitControl();
            groupValueCopyButtonBitBerOberf.InitControl();

            groupValueCalculatedLabelBitBerBelagsA.InitControl();
            groupValueCalculatedLabelBitBerBelagsS.InitControl();
            groupValueCopyButtonBitBerBelags.InitControl();

            groupValueCalculatedLabelBitBerBelagvA.InitControl();
            groupValueCalculatedLabelBitBerBelagvS.InitControl();
            groupValueCopyButtonBitBerBelagv.InitControl();

            groupValueCalculatedLabelBitBerStruktA.InitControl();
            groupValueCalculatedLabelBitBerStruktS.InitControl();
            groupValueCopyButtonBitBerStrukt.InitControl();

            groupValueCalculatedLabelBetBerMatA.InitControl();
            groupValueCalculatedLabelBetBerMatS.InitControl();
            groupValueCopyButtonBetBerMat.InitControl();

            groupValueCalculatedLabelBetBerFugA.InitControl();
            groupValueCalculatedLabelBetBerFugS.InitControl();
            groupValueCopyButtonBetBerFug.InitControl();

            groupValueCalculatedLabelBetBerVsA.InitControl();
            groupValueCalculatedLabelBetBerVsS.InitControl();
            groupValueCopyButtonBetBerVs.InitControl();

            groupValueCalculatedLabelBetBerRisA.InitControl();
            groupValueCalculatedLabelBetBerRisS.InitControl();
            groupValueCopyButtonBetBerRis.InitControl();
        }

        /// <summary>
        /// Neuladen der Labels der <see cref="GroupValueControl"/>s.
        /// </summary>
        private void ReloadLabels()
        {
            // Only the calculated labels are refreshed. The copy buttons are set up once in
            // LoadLabels and are not touched here.
            groupValueCalculatedLabelBitBerOberfA.ReloadLabel();
            groupValueCalculatedLabelBitBerOberfS.ReloadLabel();

            groupValueCalculatedLabelBitBerBelagsA.ReloadLabel();
            groupValueCalculatedLabelBitBerBelagsS.ReloadLabel();

            groupValueCalculatedLabelBitBerBelagvA.ReloadLabel();
            groupValueCalculatedLabelBitBerBelagvS.ReloadLabel();

            groupValueCalculatedLabelBitBerStruktA.ReloadLabel();
            groupValueCalculatedLabelBitBerStruktS.ReloadLabel();

            groupValueCalculatedLabelBetBerMatA.ReloadLabel();
            groupValueCalculatedLabelBetBerMatS.ReloadLabel();

            groupValueCalculatedLabelBetBerFugA.ReloadLabel();
            groupValueCalculatedLabelBetBerFugS.ReloadLabel();

            groupValueCalculatedLabelBetBerVsA.ReloadLabel();
            groupValueCalculatedLabelBetBerVsS.ReloadLabel();

            groupValueCalculatedLabelBetBerRisA.ReloadLabel();
            groupValueCalculatedLabelBetBerRisS.ReloadLabel();
        }

        /// <summary>
        /// Berechnung der Gruppenwerte.
        /// </summary>
        private void mnuItemCalcGroupValues_Click(object sender, MenuItemClickEventArgs e)
        {
            // Looks up the inspection feature class from the document connection by its table
            // name.
            FeatureClass featureClassSmCoInspection = this.Document.Connection.FeatureClasses["SM_CO_INSPECTION"];
            // False means the run is not limited to the current record, so the multi-execution
            // helper can process several inspection records.
            bool executeCurrentRecordOnly = false;

            MultiExecutionSettings multiExecutionSettings = new MultiExecutionSettings(this.Dialog, logger, Properties.Resources.SmCoInspectionDialogPlugInGroupValueCopyDialogTitle, Properties.Resources.SmCoInspectionDialogPlugInGroupValueCopyProgressText, "SM_CO_INSPECTION", Properties.Resources.genModulName,
                new Func<Feature, MultiExecutionHandler, MultiExecutionSettings, MultiExecutionResult>((feature, multiExecutionHandler, multiExecutionSettings) =>
                {
                    // Every group, both extent and severity, is written into the same feature in
                    // one pass per record.
                    foreach (KeyValuePair<string, InspectionGroupValue> inspectionGroupValue in InspectionGroupValues)
                    {
                        inspectionGroupValue.Value.SetGroupValue(feature);
                    }

                    // The same feature is returned as both values of the result, so the record
                    // that was changed is the one that gets reported.
                    return new MultiExecutionResult(feature, feature);
                }))
            { ExecuteCurrentRecordOnly = executeCurrentRecordOnly };

            // Starts the run, showing the dialog title and progress text given above.
            MultiExecutionHelper.Execute(multiExecutionSettings);
        }

        /// <summary>
        /// Berechnung des Zustandswertes.
        /// </summary>
        private void mnuItemCalcConditionValue_Click(object sender, MenuItemClickEventArgs e)
        {
            // One helper instance is created per click and reused for every record processed in
            // this run.
            SmCoInspectionHelper smCoInspectionHelper = new SmCoInspectionHelper();
            FeatureClass featureClassSmCoInspection = this.Document.Connection.FeatureClasses["SM_CO_INSPECTION"];
            // Same as for the group values: the run is not limited to the current record.
            bool executeCurrentRecordOnly = false;

            MultiExecutionSettings multiExecutionSettings = new MultiExecutionSettings(this.Dialog, logger, Properties.Resources.SmCoInspectionDialogPlugInCalcConditionValueDialogTitle, Properties.Resources.SmCoInspectionDialogPlugInCalcConditionValueProgressText, "SM_CO_INSPECTION", Properties.Resources.genModulName,
                new Func<Feature, MultiExecutionHandler, MultiExecutionSettings, MultiExecutionResult>((feature, multiExecutionHandler, multiExecutionSettings) =>
                {
                    // Computes the overall condition value and writes it into the record.
                    smCoInspectionHelper.SetConditionValue(feature);

                    return new MultiExecutionResult(feature, feature);
                }))
            { ExecuteCurrentRecordOnly = executeCurrentRecordOnly };

            // Starts the condition value run for the selected records.
            MultiExecutionHelper.Execute(multiExecutionSettings);
        }
    }
}
