/*
 * Adds buttons, labels, menu commands and record checks to the sewer section dialog, bound to
 * controls looked up by API name on the form. Load resolves each optional control once, styles and
 * wires it, and sets a matching flag; the mode handler, the record check and the label reset test
 * those flags before touching a control. Each record check builds a from/to handler for the
 * current section, fills the node labels and adds height warnings, and the copy buttons and
 * double-click labels reuse that stored handler. Buttons and menu commands pass a per-feature
 * action to MultiExecutionHelper, and those actions save their results to WW_PI_SECTION
 * themselves.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Exception.DbException;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.DialogControls;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Wastewater.Controllers;
using BELDERIX.IM.CH.Wastewater.Functions;
using BELDERIX.IM.CH.Wastewater.Properties;
using log4net;
using Button = Autodesk.Map.IM.Forms.Button;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;
using Label = Autodesk.Map.IM.Forms.Label;
using Control = Autodesk.Map.IM.Forms.DialogControls.Control;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    /// <summary>
    /// Dialog plug-in whose constructor only attaches the Load, ModeChanged, InitMenu and
    /// RecordChecking handlers. All further state lives in fields: the control references with
    /// their existence flags, the shared settings singleton, and the secFromTo handler from the
    /// most recent record check.
    /// </summary>
    public class SectionDialogPlugIn : DialogPlugIn
    {
        /// <summary>
        /// Stays null until Load runs, so the record check, the batch actions and the handlers that
        /// pass it on rely on Load having run first.
        /// </summary>
        private ILog logger;

        /// <summary>
        /// Set only in the constructor, to true when the running product reports Mapping; otherwise
        /// it keeps its default false.
        /// </summary>
        private bool isMapConnected;


        // Create section name
        private bool isExistsBtnCreateName = false;
        /// <summary>
        /// Each control below is a triple: a constant with its API name on the form, a reference,
        /// and a flag. Load sets the flag when Dialog.Controls contains the name. The reference
        /// stays null when the form lacks the control, so code must test the flag before using it.
        /// </summary>
        private const string btnCreateNameName = "$CREATESECTIONNAME";
        private Autodesk.Map.IM.Forms.Button btnCreateName;


        // Berechnung Section
        private bool isExistsBtnCalcSection = false;
        /// <summary>
        /// This flag is set only when a default calculation method exists in the settings. With no
        /// default, the button exists but the flag stays false, so the mode handler never enables
        /// the button that Load disabled.
        /// </summary>
        private const string btnCalcSectionName = "$WWCALCSECTION";
        private Button btnCalcSection;


        // Berechnung ArrowDir
        private bool isExistsBtnCalcArrowDir = false;
        private const string btnCalcArrowDirName = "$WWCALCARROWDIR";
        private Autodesk.Map.IM.Forms.Button btnCalcArrowDir;



        // Info zu Anfangs- und Endknoten
        private bool isExistsLblInfoFrom = false;
        private const string lblInfoFromName = "$APILABELINFOFROM";
        private Autodesk.Map.IM.Forms.Label lblInfoFrom;

        // Kontrollen auf dem Form
        private bool isExiststLblInfoTo = false;
        private const string lblInfoToName = "$APILABELINFOTO";
        private Autodesk.Map.IM.Forms.Label lblInfoTo;

        // Information der Profilstelle des Anfangs- und Endknoten
        private bool isExistsLblSecPointFrom = false;
        private const string lblSecPointFromName = "$APILABELSECPFROM";
        private Autodesk.Map.IM.Forms.Label lblSecPointFrom;

        // Kontrollen auf dem Form
        private bool isExistsLblSecPointTo = false;
        private const string lblSecPointToName = "$APILABELSECPTO";
        private Autodesk.Map.IM.Forms.Label lblSecPointTo;

        private bool isExistsLblCoordFrom = false;
        private const string lblCoordFromName = "$APILABELCOORDFROM";
        private Label lblCoordFrom;

        private bool isExistsLblCoordTo = false;
        private const string lblCoordToName = "$APILABELCOORDTO";
        private Label lblCoordTo;


        // Deckung- / Druckhöhe
        private bool isExistsLblDepthFrom = false;
        private const string lblDepthFromName = "$APILABELDEPTHFROM";
        private Autodesk.Map.IM.Forms.Label lblDepthFrom;

        // Kontrollen auf dem Form
        private bool isExistsLblDepthTo = false;
        private const string lblDepthToName = "$APILABELDEPTHTO";
        private Autodesk.Map.IM.Forms.Label lblDepthTo;


        // Hoehe
        private bool isExistsLblZFrom = false;
        private const string lblZFromName = "$APILABELZFROM";
        private Autodesk.Map.IM.Forms.Label lblZFrom;

        // Kontrollen auf dem Form
        private bool isExistsLblZTo = false;
        private const string lblZToName = "$APILABELZTO";
        private Autodesk.Map.IM.Forms.Label lblZTo;


        // Copy Tool of Z from the start node
        private bool isExistsBtnCopyZFrom = false;
        private const string btnCopyZFromName = "$APIBTNCOPYZFROM";
        private Autodesk.Map.IM.Forms.Button btnCopyZFrom;

        private bool isExistsBtnCopyZTo = false;
        private const string btnCopyZToName = "$APIBTNCOPYZTO";
        private Autodesk.Map.IM.Forms.Button btnCopyZTo;


        // Copy Tool of Depth from the start node
        private bool isExistsBtnCopyDepthFrom = false;
        private const string btnCopyDepthFromName = "$APIBTNCOPYDEPTHFROM";
        private Autodesk.Map.IM.Forms.Button btnCopyDepthFrom;

        private bool isExistsBtnCopyDepthTo = false;
        private const string btnCopyDepthToName = "$APIBTNCOPYDEPTHTO";
        private Autodesk.Map.IM.Forms.Button btnCopyDepthTo;


        // Create Object Sewer
        private bool isExistsBtnCreateSewer = false;
        private const string btnCreateSewerName = "$APICREATESEWER";
        private Autodesk.Map.IM.Forms.Button btnCreateSewer;

        /// <summary>
        /// Replaced on every record check with a handler built from the section on display. The
        /// copy buttons and double-click labels read it and do nothing while it is null, which is
        /// the case before the first check.
        /// </summary>
        private SectionFromToHandler secFromTo;

        #region Menu Settings
        /// <summary>
        /// Calculation submenu entries. They are created with the plug-in, but InitMenu adds them
        /// to the dialog menu and attaches their Click handlers.
        /// </summary>
        public MenuItem mnuCalcSection = new MenuItem();
        public MenuItem mnuItemCalcDepth = new MenuItem();
        public MenuItem mnuItemCalcStep = new MenuItem();
        public MenuItem mnuItemCalcBotEle = new MenuItem();
        public MenuItem mnuItemCalcSloLen = new MenuItem();
        public MenuItem mnuItemCalcFittingPoints = new MenuItem();

        // Admin Functions
        public MenuItem mnuAdminRoot = new MenuItem();
        /// <summary>
        /// Admin entries are added to the menu only for system-user connections. For other users
        /// these instances exist but are never shown or wired.
        /// </summary>
        public MenuItem mnuAdminCreateName = new MenuItem();
        public MenuItem mnuAdminSetSecFromTo = new MenuItem();
        public MenuItem mnuAdminCalcArrowDir = new MenuItem();
        public MenuItem mnuAdminCalcIsVirtual = new MenuItem();
        public MenuItem mnuAdminCreateSecPoint = new MenuItem();
        public MenuItem mnuAdminCreateSewerObjects = new MenuItem();
        #endregion

        /// <summary>
        /// Supplies the display text for a calculation method number, used both for the button
        /// caption and for the first three submenu entries. Load falls back to a default caption
        /// when it returns null.
        /// </summary>
        private WasteWaterCalcLists wwSetContr = new WasteWaterCalcLists();

        /// <summary>
        /// Shared singleton. Load fills it from the document only when IsLoadSettings is still
        /// false, so later dialogs reuse the settings the first one read.
        /// </summary>
        private WasteWaterSettings wwSettings = WasteWaterSettings.Instance;

        #region Construction

        /// <summary>
        /// Wiring only. Control lookup, logger creation and settings loading are left to Load, and
        /// the menu is built when the dialog raises InitMenu.
        /// </summary>
        public SectionDialogPlugIn()
        {
            //initialisiert event Handler
            Load += (SectionDialogPlugIn_Load);
            ModeChanged += DialogPlugInM_ModeChanging;
            InitMenu += SectionDialogPlugIn_InitMenu;
            RecordChecking += SectionDialogPlugIn_RecordChecking;

            if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Mapping)
            {
                isMapConnected = true;
            }
        }
        #endregion

        /// <summary>
        /// Allows the plugin to tell the dialog whether it can and 
        /// and will be activated or not. Example: A dialog will only
        /// be shown if the license is available.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            // The product name comes from this assembly's AssemblyProduct attribute. The
            // null-conditional lookup turns an unknown product into a null title rather than an
            // exception. The title, the assembly and the module name then go to the license
            // manager, and its answer is returned as the dialog's availability.
            Assembly assembly = GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, BELDERIX.IM.CH.Wastewater.Properties.Resources.genModulName);
        }

        /// <summary>
        /// Event Handler für die Registrierung der Dialog-Controls
        /// in eigene Variablen
        /// (Das Event wird aufgerufen, wenn die Bedienoberfläche erstellt wurde.)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SectionDialogPlugIn_Load(object sender, EventArgs e)
        {
            // log4net Initialisierung
            logger = LogManager.GetLogger(GetType());

            // Loads the settings at most once per singleton. Without this, the CalcSectionDefault
            // check below would read settings that were never filled.
            if (!wwSettings.IsLoadSettings)
            {
                wwSettings.LoadSetting(Document);
            }

            #region Controls create name

            // Every block below follows the same pattern. It runs only when the named control is
            // on the form, casts the ApiItem to the expected type, sets captions or icons from
            // resources, subscribes the handler and sets the flag.
            if (checkIsControlOnForm(btnCreateNameName))
            {
                isExistsBtnCreateName = true;
                btnCreateName = (Dialog.Controls.ApiItem(btnCreateNameName) as Autodesk.Map.IM.Forms.Button);
                btnCreateName.Text = Resources.DlgPiCreateNameBtnCaption;
                btnCreateName.ToolTipText = Resources.DlgPiCreateNameBtnToolTip;
                btnCreateName.Click += new EventHandler(btnCreateName_Click);
            }
            #endregion

            #region Controls for section calculation

            // The click handler is attached in both branches. In the no-settings branch, however,
            // the button is disabled and its flag stays false, so nothing in this class enables it
            // again.
            if (checkIsControlOnForm(btnCalcSectionName))
            {
                btnCalcSection = (Dialog.Controls.ApiItem(btnCalcSectionName) as Button);
                btnCalcSection.Click += new EventHandler(btnCalcSection_Click);

                // The value -1 marks a missing default method. Any other value is read as a method
                // number. For example, if it matches the Depth member, the caption becomes the
                // Depth list text and a click runs the depth calculation on the current record.
                if (wwSettings.CalcSectionDefault == -1)
                {
                    //in diesem Fall muss die Schaltfläche  deaktiviert werden
                    btnCalcSection.Enabled = false;
                    btnCalcSection.Text = Resources.DlgPiCalcBtnTextNoSettings;
                }
                else
                {
                    // Berechnungsschaltfläche entsprechend dem Eintrag in den
                    // Einstellungen anpassen
                    btnCalcSection.Text = wwSetContr.GetSectionCalcListTextFromSettings(Convert.ToInt32(wwSettings.CalcSectionDefault)) ?? Resources.DlgScCalcBtnCaptionDefault;
                    isExistsBtnCalcSection = true;
                }

            }

            #endregion

            #region Controls for arrow dir calculation

            if (checkIsControlOnForm(btnCalcArrowDirName))
            {
                isExistsBtnCalcArrowDir = true;
                btnCalcArrowDir = (Dialog.Controls.ApiItem(btnCalcArrowDirName) as Autodesk.Map.IM.Forms.Button);
                btnCalcArrowDir.Text = Resources.DlgPiCalcArrowDirBtnCaption;
                btnCalcArrowDir.Click += new EventHandler(btnCalcArrowDir_Click);
            }
            #endregion

            #region Controls Section Info from

            // The info labels act as links. Double-clicking one opens the connected node's dialog,
            // and the hand cursor with a LightGray background marks the label as clickable. The
            // text stays at the no-value resource until the first record check fills it.
            if (checkIsControlOnForm(lblInfoFromName))
            {
                isExistsLblInfoFrom = true;
                lblInfoFrom = (Dialog.Controls.ApiItem(lblInfoFromName) as Autodesk.Map.IM.Forms.Label);
                lblInfoFrom.Text = Resources.DlgPiLabelInfoNoValue;
                lblInfoFrom.ToolTipText = Resources.DlgPiInfoLabelDoubleClickToolTip;
                lblInfoFrom.Desktop.DoubleClick += new EventHandler(lblInfoForm_DoubleClick);
                lblInfoFrom.Desktop.Cursor = Cursors.Hand;
                lblInfoFrom.Desktop.BackColor = System.Drawing.Color.LightGray;
            }
            #endregion

            #region Controls Section Info to

            if (checkIsControlOnForm(lblInfoToName))
            {
                isExiststLblInfoTo = true;
                lblInfoTo = (Dialog.Controls.ApiItem(lblInfoToName) as Autodesk.Map.IM.Forms.Label);
                lblInfoTo.Text = Resources.DlgPiLabelInfoNoValue;
                lblInfoTo.ToolTipText = Resources.DlgPiInfoLabelDoubleClickToolTip;
                lblInfoTo.Desktop.DoubleClick += new EventHandler(lblInfoTo_DoubleClick);
                lblInfoTo.Desktop.Cursor = Cursors.Hand;
                lblInfoTo.Desktop.BackColor = System.Drawing.Color.LightGray;
            }
            #endregion

            #region Controls Section Number/Point from (Knotenfeld)

            // The section point labels use the same double-click pattern but open the section
            // point instead of the node. They get Gainsboro instead of LightGray.
            if (checkIsControlOnForm(lblSecPointFromName))
            {
                isExistsLblSecPointFrom = true;
                lblSecPointFrom = (Dialog.Controls.ApiItem(lblSecPointFromName) as Autodesk.Map.IM.Forms.Label);
                lblSecPointFrom.Text = Resources.DlgPiLabelInfoNoValue;
                lblSecPointFrom.ToolTipText = Resources.DlgPiSectionPointLabelDoubleClickToolTip;
                lblSecPointFrom.Desktop.DoubleClick += new EventHandler(lblSecPointFrom_DoubleClick);
                lblSecPointFrom.Desktop.Cursor = Cursors.Hand;
                lblSecPointFrom.Desktop.BackColor = System.Drawing.Color.Gainsboro;
            }
            #endregion

            #region Controls Section Number/Point to (Knotenfeld)

            if (checkIsControlOnForm(lblSecPointToName))
            {
                isExistsLblSecPointTo = true;
                lblSecPointTo = (Dialog.Controls.ApiItem(lblSecPointToName) as Autodesk.Map.IM.Forms.Label);
                lblSecPointTo.Text = Resources.DlgPiLabelInfoNoValue;
                lblSecPointTo.ToolTipText = Resources.DlgPiSectionPointLabelDoubleClickToolTip;
                lblSecPointTo.Desktop.DoubleClick += new EventHandler(lblSecPointTo_DoubleClick);
                lblSecPointTo.Desktop.Cursor = Cursors.Hand;
                lblSecPointTo.Desktop.BackColor = System.Drawing.Color.Gainsboro;
            }
            #endregion

            #region Controls position x,y from

            // The coordinate, depth and height labels are display-only. Here they only receive the
            // no-value text, and each record check overwrites it from the handler.
            if (checkIsControlOnForm(lblCoordFromName))
            {
                isExistsLblCoordFrom = true;
                lblCoordFrom = (Dialog.Controls.ApiItem(lblCoordFromName) as Autodesk.Map.IM.Forms.Label);
                lblCoordFrom.Text = Resources.DlgPiLabelInfoNoValue;
            }
            #endregion

            #region Controls position x,y to

            if (checkIsControlOnForm(lblCoordToName))
            {
                isExistsLblCoordTo = true;
                lblCoordTo = (Dialog.Controls.ApiItem(lblCoordToName) as Autodesk.Map.IM.Forms.Label);
                lblCoordTo.Text = Resources.DlgPiLabelInfoNoValue;
            }
            #endregion

            #region Controls depth from

            if (checkIsControlOnForm(lblDepthFromName))
            {
                isExistsLblDepthFrom = true;
                lblDepthFrom = (Dialog.Controls.ApiItem(lblDepthFromName) as Autodesk.Map.IM.Forms.Label);
                lblDepthFrom.Text = Resources.DlgPiLabelInfoNoValue;
            }
            #endregion

            #region Controls depth to

            if (checkIsControlOnForm(lblDepthToName))
            {
                isExistsLblDepthTo = true;
                lblDepthTo = (Dialog.Controls.ApiItem(lblDepthToName) as Autodesk.Map.IM.Forms.Label);
                lblDepthTo.Text = Resources.DlgPiLabelInfoNoValue;
            }
            #endregion

            #region Controls height from

            if (checkIsControlOnForm(lblZFromName))
            {
                isExistsLblZFrom = true;
                lblZFrom = (Dialog.Controls.ApiItem(lblZFromName) as Autodesk.Map.IM.Forms.Label);
                lblZFrom.Text = Resources.DlgPiLabelInfoNoValue;
            }
            #endregion

            #region Controls height to

            if (checkIsControlOnForm(lblZToName))
            {
                isExistsLblZTo = true;
                lblZTo = (Dialog.Controls.ApiItem(lblZToName) as Autodesk.Map.IM.Forms.Label);
                lblZTo.Text = Resources.DlgPiLabelInfoNoValue;
            }
            #endregion

            #region Controls depth from copy function

            // The copy buttons show the platform's 16-pixel copy icon instead of a caption. The
            // From and To buttons of each pair differ only in which end of the section they copy
            // from and which attribute they write.
            if (checkIsControlOnForm(btnCopyDepthFromName))
            {
                isExistsBtnCopyDepthFrom = true;
                btnCopyDepthFrom = (Dialog.Controls.ApiItem(btnCopyDepthFromName) as Autodesk.Map.IM.Forms.Button);
                btnCopyDepthFrom.Desktop.Image = Autodesk.Map.IM.ImageResources.Desktop.Icons.Copy16.ToBitmap();
                btnCopyDepthFrom.ToolTipText = Resources.DlgPiCopyDepthBtnToolTip;
                btnCopyDepthFrom.Click += new EventHandler(btnCopyDepthFrom_Click);
            }

            if (checkIsControlOnForm(btnCopyDepthToName))
            {
                isExistsBtnCopyDepthTo = true;
                btnCopyDepthTo = (Dialog.Controls.ApiItem(btnCopyDepthToName) as Autodesk.Map.IM.Forms.Button);
                btnCopyDepthTo.Desktop.Image = Autodesk.Map.IM.ImageResources.Desktop.Icons.Copy16.ToBitmap();
                btnCopyDepthTo.ToolTipText = Resources.DlgPiCopyDepthBtnToolTip;
                btnCopyDepthTo.Click += new EventHandler(btnCopyDepthTo_Click);
            }
            #endregion

            #region Controls height from copy function

            if (checkIsControlOnForm(btnCopyZFromName))
            {
                isExistsBtnCopyZFrom = true;
                btnCopyZFrom = (Dialog.Controls.ApiItem(btnCopyZFromName) as Autodesk.Map.IM.Forms.Button);
                btnCopyZFrom.Desktop.Image = Autodesk.Map.IM.ImageResources.Desktop.Icons.Copy16.ToBitmap();
                btnCopyZFrom.ToolTipText = Resources.DlgPiCopyZBtnToolTip;
                btnCopyZFrom.Click += new EventHandler(btnCopyZFrom_Click);
            }

            if (checkIsControlOnForm(btnCopyZToName))
            {
                isExistsBtnCopyZTo = true;
                btnCopyZTo = (Dialog.Controls.ApiItem(btnCopyZToName) as Autodesk.Map.IM.Forms.Button);
                btnCopyZTo.Desktop.Image = Autodesk.Map.IM.ImageResources.Desktop.Icons.Copy16.ToBitmap();
                btnCopyZTo.ToolTipText = Resources.DlgPiCopyZBtnToolTip;
                btnCopyZTo.Click += new EventHandler(btnCopyZTo_Click);
            }
            #endregion

            #region Controls for Create Sewer

            // This button's Enabled state is decided twice: by the mode handler and, per record,
            // by the record check from the FID_PI_SEWER control.
            if (checkIsControlOnForm(btnCreateSewerName))
            {
                isExistsBtnCreateSewer = true;
                btnCreateSewer = (Dialog.Controls.ApiItem(btnCreateSewerName) as Autodesk.Map.IM.Forms.Button);
                btnCreateSewer.Text = Resources.DlgPiCreateSewerBtnCaption;
                btnCreateSewer.Click += new EventHandler(btnCreateSewer_Click);
            }
            #endregion
        }

        /// <summary>
        /// In Add mode every action button present on the form is enabled, and in every other mode
        /// each one is disabled. The flags keep forms that lack a button from causing a null
        /// reference. Because the calc-section flag stays false without a default method, that
        /// button is not touched here in that case.
        /// </summary>
        private void DialogPlugInM_ModeChanging(object sender, EventArgs e)
        {
            if (Dialog.Mode == DialogMode.Add)
            {
                if (isExistsBtnCreateName)
                {
                    btnCreateName.Enabled = true;
                }

                if (isExistsBtnCalcSection)
                {
                    btnCalcSection.Enabled = true;
                }

                if (isExistsBtnCalcArrowDir)
                {
                    btnCalcArrowDir.Enabled = true;
                }

                if (isExistsBtnCopyDepthFrom)
                {
                    btnCopyDepthFrom.Enabled = true;
                }

                if (isExistsBtnCopyDepthTo)
                {
                    btnCopyDepthTo.Enabled = true;
                }

                if (isExistsBtnCopyZFrom)
                {
                    btnCopyZFrom.Enabled = true;
                }

                if (isExistsBtnCopyZTo)
                {
                    btnCopyZTo.Enabled = true;
                }

                if (isExistsBtnCreateSewer)
                {
                    btnCreateSewer.Enabled = true;
                }
            }
            else
            {
                if (isExistsBtnCreateName)
                {
                    btnCreateName.Enabled = false;
                }

                if (isExistsBtnCalcSection)
                {
                    btnCalcSection.Enabled = false;
                }

                if (isExistsBtnCalcArrowDir)
                {
                    btnCalcArrowDir.Enabled = false;
                }

                if (isExistsBtnCopyDepthFrom)
                {
                    btnCopyDepthFrom.Enabled = false;
                }

                if (isExistsBtnCopyDepthTo)
                {
                    btnCopyDepthTo.Enabled = false;
                }

                if (isExistsBtnCopyZFrom)
                {
                    btnCopyZFrom.Enabled = false;
                }

                if (isExistsBtnCopyZTo)
                {
                    btnCopyZTo.Enabled = false;
                }

                if (isExistsBtnCreateSewer)
                {
                    btnCreateSewer.Enabled = false;
                }
            }
        }

        #region Menu Registerung

        /// <summary>
        /// The first three entries take their captions from the same list text used for the calc
        /// button, one per method: Depth, Step and BottomHeight. Separator items captioned "-" then
        /// divide them from the slope/length entry and the fitting points entry.
        /// </summary>
        private void SectionDialogPlugIn_InitMenu(object sender, Autodesk.Map.IM.Forms.Events.MenuEventArgs e)
        {
            //adding custom menu items
            e.Menu.MenuItems.Add(mnuCalcSection, Resources.DlgMaMenuCalcTitle);
            mnuCalcSection.MenuItems.Add(mnuItemCalcDepth, wwSetContr.GetSectionCalcListTextFromSettings(Convert.ToInt32(SectionsCalculateMethods.Depth)));
            mnuCalcSection.MenuItems.Add(mnuItemCalcStep, wwSetContr.GetSectionCalcListTextFromSettings(Convert.ToInt32(SectionsCalculateMethods.Step)));
            mnuCalcSection.MenuItems.Add(mnuItemCalcBotEle, wwSetContr.GetSectionCalcListTextFromSettings(Convert.ToInt32(SectionsCalculateMethods.BottomHeight)));
            mnuCalcSection.MenuItems.Add(new MenuItem(), "-");
            mnuCalcSection.MenuItems.Add(mnuItemCalcSloLen, Resources.DlgPiMnuSlopeLengthTitle);
            mnuCalcSection.MenuItems.Add(new MenuItem(), "-");
            mnuCalcSection.MenuItems.Add(mnuItemCalcFittingPoints, Resources.DlgPiMnuCalcFittingPointsTitle);


            // Every submenu entry starts a batch over WW_PI_SECTION with singleExecute false. The
            // dialog buttons pass true instead, which limits their run to the current record.
            mnuItemCalcDepth.Click += MnuItemCalcDepth_Click;
            mnuItemCalcStep.Click += MnuItemCalcStep_Click;
            mnuItemCalcBotEle.Click += MnuItemCalcBotEle_Click;
            mnuItemCalcSloLen.Click += MnuItemCalcSloLen_Click;
            mnuItemCalcFittingPoints.Click += MnuItemCalcFittingPoints_Click;

            // The admin submenu covers naming, node links, arrow direction, the virtual flag,
            // section points and sewer creation. It is built and wired only when the connection
            // reports a system user.
            if (Application.Connection.IsTopobaseSystemUser)
            {
                e.Menu.MenuItems.Add(mnuAdminRoot, Resources.DlgSectionMenuAdminFunctions);
                mnuAdminRoot.MenuItems.Add(mnuAdminCreateName, Resources.DlgSectionMenuAdminCreateName);
                mnuAdminRoot.MenuItems.Add(new MenuItem(), "-");
                mnuAdminRoot.MenuItems.Add(mnuAdminSetSecFromTo, Resources.DlgSectionMenuAdminSetSecFromTo);
                mnuAdminRoot.MenuItems.Add(mnuAdminCalcArrowDir, Resources.DlgSectionMenuAdminCalcArrowDir);
                mnuAdminRoot.MenuItems.Add(mnuAdminCalcIsVirtual, Resources.DlgSectionMenuAdminCalcIsVirtual);
                mnuAdminRoot.MenuItems.Add(new MenuItem(), "-");
                mnuAdminRoot.MenuItems.Add(mnuAdminCreateSecPoint, Resources.DlgSectionMenuAdminCreateSecPoint);
                mnuAdminRoot.MenuItems.Add(mnuAdminCreateSewerObjects, Resources.DlgSectionMenuAdminCreateSewer);

                mnuAdminCreateName.Click += MnuAdminCreateName_Click;
                mnuAdminSetSecFromTo.Click += MnuAdminSetSecFromTo_Click;
                mnuAdminCalcArrowDir.Click += MnuAdminCalcArrowDir_Click;
                mnuAdminCalcIsVirtual.Click += MnuAdminCalcIsVirtual_Click;
                mnuAdminCreateSecPoint.Click += MnuAdminCreateSecPoint_Click;
                mnuAdminCreateSewerObjects.Click += MnuAdminCreateSewerObjects_Click;

            }



        }
        #endregion

        #region RecordChecking

        /// <summary>
        /// Gets called before every standard DialogCheck.
        /// Applies the standard validation especially for the defined features of the enquiry/update objects.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">The event arguments of the event.</param>
        private void SectionDialogPlugIn_RecordChecking(object sender, Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs e)
        {
            // Initialize standard-check
            if (Dialog.Record.Available && Dialog.Mode != DialogMode.QuickReport)
            {

                #region Creates the required objects (not the controls)

                // Checks run only for an available record outside QuickReport mode. The FID
                // fetches the stored feature here and also initialises the tree view at the end.
                long fid = Dialog.Record.Fid();
                FeatureClass secFC = Dialog.FeatureClass;

                #endregion

                #region Changes the text in the slope history label

                // gets both feature from the start/end node feature ("WW_PI_SECTION")
                try
                {
                    // The handler is built from the feature fetched by FID and stored in the
                    // field, where the copy buttons, double-click labels and the node checks
                    // further down pick it up.
                    secFromTo = new SectionFromToHandler(secFC.GetFeature(fid), logger);

                    // calculates and shows the history from the start node feature
                    if (isExistsLblInfoFrom)
                    {
                        // Each label present on the form gets its text from the handler for its
                        // end: From for the start node and To for the end node.
                        lblInfoFrom.Text = secFromTo.GetInfoString(SectionFromTo.From);
                    }

                    // calculates and shows the history from the end node feature
                    if (isExiststLblInfoTo)
                    {
                        lblInfoTo.Text = secFromTo.GetInfoString(SectionFromTo.To);
                    }

                    // calculates and shows the from section point label
                    if (isExistsLblSecPointFrom)
                    {
                        lblSecPointFrom.Text = secFromTo.GetSectionPointString(SectionFromTo.From);
                    }

                    // calculates and shows the to section point label
                    if (isExistsLblSecPointTo)
                    {
                        lblSecPointTo.Text = secFromTo.GetSectionPointString(SectionFromTo.To);
                    }

                    // calculates and shows the xy from section point label
                    if (isExistsLblCoordFrom)
                    {
                        lblCoordFrom.Text = secFromTo.GetCoordString(SectionFromTo.From);
                    }

                    // calculates and shows the xy to section point label
                    if (isExistsLblCoordTo)
                    {
                        lblCoordTo.Text = secFromTo.GetCoordString(SectionFromTo.To);
                    }

                    // calculates and shows the depth history from the start node feature
                    if (isExistsLblDepthFrom)
                    {
                        lblDepthFrom.Text = secFromTo.GetDepthString(SectionFromTo.From);
                    }

                    // calculates and shows the depth history from the end node feature
                    if (isExistsLblDepthTo)
                    {
                        lblDepthTo.Text = secFromTo.GetDepthString(SectionFromTo.To);
                    }

                    // calculates and shows the z history from the start node feature
                    if (isExistsLblZFrom)
                    {
                        lblZFrom.Text = secFromTo.GetBottomElevationString(SectionFromTo.From);
                    }

                    // calculates and shows the height history from the end node feature
                    if (isExistsLblZTo)
                    {
                        lblZTo.Text = secFromTo.GetBottomElevationString(SectionFromTo.To);
                    }
                }
                catch (Exception ex)
                {
                    // If building the handler or any label text throws, the failure is logged as a
                    // warning with the FID and every label falls back to the no-value text. The
                    // method then returns, so all warning checks and the tree view initialisation
                    // below are skipped for this record.
                    string message = string.Format(Resources.norlavan10002msg, Dialog.Record.Fid());
                    logger.Warn(message, ex);

                    // in that case set label to default text in any case
                    SetLabelTextNoValue();
                    return;
                }
                #endregion

                #region warning check depth/step/z

                try
                {
                    // Once a warning on INPUT_Z has been added, whether for an empty value or one
                    // below the bottom, this flag skips the following z comparisons on the input
                    // side. That keeps the input side to a single height warning.
                    bool isInputHeightEmptyWarning = false;
                    // Controls are looked up by column name, and all three must be on the form for
                    // any input-side warning. If one is missing, only a log entry is written.
                    Control z = Dialog.Controls.Item("INPUT_Z");
                    Control depth = Dialog.Controls.Item("INPUT_DEPTH");
                    Control step = Dialog.Controls.Item("INPUT_STEP");

                    if (z != null && depth != null && step != null)
                    {
                        // warns, if depth and z are null
                        if (!isInputHeightEmptyWarning)
                        {
                            // An empty INPUT_Z gets a warning and sets the flag, which skips the
                            // whole start-node comparison block below.
                            if (z.ColumnValue.Equals(System.DBNull.Value))
                            {
                                e.AddWarning(z, Resources.SectionDialogPluginInputHeightIsEmptyWarning);

                                isInputHeightEmptyWarning = true;
                            }
                        }

                        // step can be edited, only at the begin
                        // step can be edited, only at the end
                        if (secFromTo.IsFidStartPoint && !isInputHeightEmptyWarning)
                        {
                            // This block needs a start node. The bottom elevation and the
                            // reference height are each optional, and each sub-check runs only
                            // when the handler delivers its value.
                            double bottomHeightFrom = 0;
                            // Step check against the start node's bottom elevation. An empty
                            // INPUT_STEP is flagged as calculable. Otherwise INPUT_Z minus the
                            // bottom must equal INPUT_STEP exactly after conversion to decimal.
                            // Example: INPUT_Z 402.50 and bottom 401.80 expect 0.70, so a stored
                            // 0.75 adds the invalid-step warning.
                            if (secFromTo.GetBottomElevation(SectionFromTo.From, out bottomHeightFrom))
                            {
                                // checks whether step can be calculated
                                if (step.ColumnValue.Equals(System.DBNull.Value))
                                {
                                    e.AddWarning(step, Resources.SectionDialogPluginInputStepCanBeCalculatedWarning);
                                }
                                // checks whether step is valid
                                // step is wrong, if z-bottomHeight!=step
                                else if (((Convert.ToDecimal(z.ValueNumeric)) - Convert.ToDecimal(bottomHeightFrom)) != Convert.ToDecimal(step.ValueNumeric))
                                {
                                    // Step: invalid input
                                    e.AddWarning(step, Resources.SectionDialogPluginInputStepIsInvalidWarning);
                                }

                                // input height can be less than BottomHeight
                                if (!isInputHeightEmptyWarning)
                                {
                                    // Separately from the step result, an INPUT_Z below the node's
                                    // bottom elevation adds a warning and sets the flag. The flag
                                    // suppresses only the upper-bound check further down; the
                                    // depth checks still run.
                                    if ((Convert.ToDecimal(bottomHeightFrom)) > Convert.ToDecimal(z.ValueNumeric))
                                    {
                                        e.AddWarning(z, Resources.SectionDialogPluginInputHeightIsSmallerThanBottomHeightWarning);
                                        isInputHeightEmptyWarning = true;
                                    }

                                }
                            }
                            // input height can be greater than reference height z
                            double refHeightFrom = 0;
                            // Depth check against the start node's REF_Z. An empty INPUT_DEPTH is
                            // flagged as calculable. Otherwise REF_Z minus INPUT_Z must equal
                            // INPUT_DEPTH in decimal. Example: REF_Z 405.00 and INPUT_Z 402.50
                            // expect 2.50.
                            if (secFromTo.GetRefZ(SectionFromTo.From, out refHeightFrom))
                            {
                                // checks whether the depth can be calculated
                                if (depth.ColumnValue.Equals(System.DBNull.Value))
                                {
                                    e.AddWarning(depth, Resources.SectionDialogPluginDepthCanBeCalculatedWarning);
                                }
                                // checks whether depth is valid
                                else if ((Convert.ToDecimal(refHeightFrom) - (Convert.ToDecimal(z.ValueNumeric))) != Convert.ToDecimal(depth.ValueNumeric))
                                {
                                    // Depth is wrong
                                    e.AddWarning(depth, Resources.SectionDialogPluginDepthIsInvalidWarning);
                                }

                                // input height can be greater than reference height z
                                if (!isInputHeightEmptyWarning)
                                {
                                    // An INPUT_Z above REF_Z gets a warning, unless z has already
                                    // been flagged as empty or as below the bottom.
                                    if ((Convert.ToDecimal(refHeightFrom)) < Convert.ToDecimal(z.ValueNumeric))
                                    {
                                        e.AddWarning(z, Resources.SectionDialogPluginInputHeightIsHigherThanReferenceHeightWarning);

                                        isInputHeightEmptyWarning = true;
                                    }
                                }
                            }

                        }
                    }
                    else
                    {
                        // Only one name is logged. Each later null check overwrites the earlier
                        // one, so INPUT_Z takes priority over INPUT_DEPTH, which takes priority
                        // over INPUT_STEP.
                        string controlNotFound = "unknow";
                        if (step == null)
                        {
                            controlNotFound = "INPUT_STEP";
                        }

                        if (depth == null)
                        {
                            controlNotFound = "INPUT_DEPTH";
                        }

                        if (z == null)
                        {
                            controlNotFound = "INPUT_Z";
                        }

                        logger.WarnFormat(Resources.norlavan00004msg, "Record Checking", controlNotFound, "WW_PI_SECTION");
                    }

                    #endregion

                    #region warning check output depth/fall_height/output z

                    // The output side repeats the input-side checks with its own flag. It uses the
                    // end node with the OUTPUT_Z, OUTPUT_DEPTH and OUTPUT_FALL_HEIGHT controls,
                    // and fall height takes the place of step.
                    bool isOutputHeightEmptyWarning = false;
                    Control outZ = Dialog.Controls.Item("OUTPUT_Z");
                    Control outDepth = Dialog.Controls.Item("OUTPUT_DEPTH");
                    Control outFallHeight = Dialog.Controls.Item("OUTPUT_FALL_HEIGHT");
                    if (outZ != null && outDepth != null && outFallHeight != null)
                    {
                        // warns, if depth and z are null
                        if (!isOutputHeightEmptyWarning)
                        {
                            if (outZ.ColumnValue.Equals(System.DBNull.Value))
                            {
                                e.AddWarning(outZ, Resources.SectionDialogPluginOutputHeightIsEmptyWarning);

                                isOutputHeightEmptyWarning = true;
                            }
                        }

                        // fall_height can be edited, only at the begin
                        // fall_height can be edited, only at the end
                        if (secFromTo.IsFidEndPoint && !isOutputHeightEmptyWarning)
                        {
                            // This block runs only when the section has an end node and OUTPUT_Z
                            // was not reported empty.
                            double BottomHeightTo = 0;
                            // Fall height check. OUTPUT_Z minus the end node's bottom must equal
                            // OUTPUT_FALL_HEIGHT. Example: OUTPUT_Z 401.20 over a bottom of 400.90
                            // expects 0.30. An empty fall height is flagged as calculable instead.
                            if (secFromTo.GetBottomElevation(SectionFromTo.To, out BottomHeightTo))
                            {
                                // checks whether fall_height can be calculated
                                if (outFallHeight.ColumnValue.Equals(System.DBNull.Value))
                                {
                                    // Fall_height can be calculated
                                    e.AddWarning(outFallHeight, Resources.SectionDialogPluginOutputHeightCanBeCalculatedWarning);
                                }
                                // checks whether fall_height is valid
                                // fall_height is wrong, if z-bottomHeight!=step
                                else if ((Convert.ToDecimal(outZ.ValueNumeric)) - Convert.ToDecimal(BottomHeightTo) != Convert.ToDecimal(outFallHeight.ValueNumeric))
                                {
                                    //Fall_height ist invalid
                                    e.AddWarning(outFallHeight, Resources.SectionDialogPluginOutputHeightIsInvalidWarning);
                                }

                                // depth can be less than BottomHeight
                                if (!isOutputHeightEmptyWarning)
                                {
                                    // An OUTPUT_Z below the end node's bottom gets a warning and
                                    // sets the flag. The flag skips only the upper-bound check
                                    // below.
                                    if ((Convert.ToDecimal(BottomHeightTo)) > Convert.ToDecimal(outZ.ValueNumeric))
                                    {
                                        e.AddWarning(outZ, Resources.SectionDialogPluginOutputHeightIsSmallerThanBottomHeightWarning);
                                        isOutputHeightEmptyWarning = true;
                                    }
                                }
                            }
                            // depth can be greater than reference height z
                            double refHeightTo = 0;
                            // Output depth must equal the end node's REF_Z minus OUTPUT_Z. For
                            // example, REF_Z 404.00 and OUTPUT_Z 401.20 expect 2.80. An empty
                            // OUTPUT_DEPTH is reported with the same calculable-depth text as the
                            // input side.
                            if (secFromTo.GetRefZ(SectionFromTo.To, out refHeightTo))
                            {
                                // checks whether the depth can be calculated
                                if (outDepth.ColumnValue.Equals(System.DBNull.Value))
                                {
                                    // Depth can be calulated
                                    e.AddWarning(outDepth, Resources.SectionDialogPluginDepthCanBeCalculatedWarning);
                                }
                                // checks whether depth is valid
                                else if ((Convert.ToDecimal(refHeightTo) - (Convert.ToDecimal(outZ.ValueNumeric))) != Convert.ToDecimal(outDepth.ValueNumeric))
                                {
                                    // Depth is invalid
                                    e.AddWarning(outDepth, Resources.SectionDialogPluginDepthIsInvalidWarning);
                                }

                                // depth can be greater than reference height z
                                if (!isOutputHeightEmptyWarning)
                                {
                                    // An OUTPUT_Z above the end node's REF_Z is flagged unless an
                                    // output height warning was already added.
                                    if ((Convert.ToDecimal(refHeightTo)) < Convert.ToDecimal(outZ.ValueNumeric))
                                    {
                                        e.AddWarning(outZ, Resources.SectionDialogPluginOutputHeightIsHigherthanReferenceHeightWarning);

                                        isOutputHeightEmptyWarning = true;
                                    }
                                }
                            }



                        }
                    }
                    else
                    {
                        // Same priority as on the input side: OUTPUT_Z takes priority over
                        // OUTPUT_DEPTH, which takes priority over OUTPUT_FALL_HEIGHT.
                        string controlNotFound = "unknow";
                        if (outFallHeight == null)
                        {
                            controlNotFound = "OUTPUT_FALL_HEIGHT";

                        }

                        if (outDepth == null)
                        {
                            controlNotFound = "OUTPUT_DEPTH";
                        }

                        if (outZ == null)
                        {
                            controlNotFound = "OUTPUT_Z";
                        }

                        logger.WarnFormat(Resources.norlavan00004msg, "Record Checking", controlNotFound, "WW_PI_SECTION");
                    }

                    #endregion

                    #region warning check ID_FUNCTION_HYDR

                    // This check reuses the z and outZ lookups from the blocks above and runs only
                    // if they and ID_FUNCTION_HYDR are all on the form.
                    Control idFunctionHydr = Dialog.Controls.Item("ID_FUNCTION_HYDR");

                    if (z != null && outZ != null && idFunctionHydr != null)
                    {
                        // Warning Message for ID_FUNCTION_HYDR

                        if (!(z.ColumnValue.Equals(System.DBNull.Value)) && !(outZ.ColumnValue.Equals(System.DBNull.Value)))
                        {
                            // If both heights are set and INPUT_Z is at or below OUTPUT_Z, the
                            // same warning goes on both controls, unless ID_FUNCTION_HYDR holds 6.
                            // Example: INPUT_Z 401.00 with OUTPUT_Z 401.20 warns, while 401.30
                            // with 401.20 does not.
                            if ((Convert.ToDecimal(z.ColumnValue) <= Convert.ToDecimal(outZ.ColumnValue)) && (idFunctionHydr.ValueNumeric != 6))
                            {
                                e.AddWarning(z, Resources.SectionDialogPluginInputHeightAndOutputHeightDoNotMatchWarning);
                                e.AddWarning(outZ, Resources.SectionDialogPluginInputHeightAndOutputHeightDoNotMatchWarning);
                            }
                        }
                    }
                    #endregion


                }
                catch
                {
                    // Any exception from the three warning blocks, such as a failed decimal
                    // conversion, is logged as an error without the exception object. The
                    // designation, node, PWS and button checks below still run.
                    logger.ErrorFormat(Resources.norlavan00100msg, "WW_PI_SECTION");
                }


                #region Warning for non unique names

                // The checker receives e.AddWarning as a callback, so it can add its warnings to
                // this record check.
                Control fcDesignation = Dialog.Controls.Item("DESIGNATION");

                if (fcDesignation != null)
                {
                    UniqueDesignationChecker.CheckIsUniqueDesignationName(fcDesignation, Dialog.Record.Fid(), e.AddWarning, Dialog.Connection, Dialog.FeatureClass);
                }
                #endregion

                #region Warning for Start Node (Knotenfeld)

                // Start and end node validity come from the handler built above. Each warning is
                // added only when its FID control is on the form.
                Control fidfeaturefrom = Dialog.Controls.Item("FID_FEATURE_FROM");
                if (fidfeaturefrom != null)
                {
                    if (!secFromTo.IsStartFidUtilPointValid())
                    {
                        e.AddWarning(fidfeaturefrom, Resources.DlgPiFidFeatureFidUtilNotValid);
                    }
                }
                #endregion

                #region Warning for End Node (Knotenfeld)

                Control fidfeatureto = Dialog.Controls.Item("FID_FEATURE_TO");

                if (fidfeatureto != null)
                {
                    if (!secFromTo.IsEndFidUtilPointValid())
                    {
                        e.AddWarning(fidfeatureto, Resources.DlgPiFidFeatureFidUtilNotValid);
                    }
                }
                #endregion

                #region warning check IS_PWS

                // The PWS check goes through the helper with the feature class and FID rather than
                // through the stored handler.
                Control isPws = Dialog.Controls.Item("IS_PWS");
                if (isPws != null)
                {
                    if (!SectionSewerHelper.CheckSectionIsPws(Dialog.FeatureClass, Dialog.Record.Fid(), logger))
                    {
                        e.AddWarning(isPws, Resources.DlgPiSecPwsNotValid);
                    }
                }

                #endregion

                #region warning check create sewer button

                // The button is enabled only when FID_PI_SEWER is on the form and its value prints
                // as empty, meaning no sewer is linked yet. A missing control disables it. This
                // overrides whatever the mode handler set for the record.
                if (isExistsBtnCreateSewer)
                {
                    Autodesk.Map.IM.Forms.DialogControls.Control controlSewerFid = Dialog.Controls.Item("FID_PI_SEWER");
                    if (controlSewerFid != null && String.IsNullOrEmpty(controlSewerFid.Value.ToString()))
                    {
                        btnCreateSewer.Enabled = true;
                    }
                    else
                    {
                        btnCreateSewer.Enabled = false;
                    }
                }
                #endregion
                // Reached only when the label step above succeeded; after a label failure the
                // earlier return skips it.
                MaintenaceTreeviewHelper.InitializeTreeview(Dialog, fid, true);
            }
        }

        /// <summary>
        /// Resets every label present on the form to the no-value text. Buttons and the stored
        /// handler are left as they are.
        /// </summary>
        private void SetLabelTextNoValue()
        {
            if (isExistsLblInfoFrom)
            {
                lblInfoFrom.Text = Resources.DlgPiLabelInfoNoValue;
            }

            if (isExiststLblInfoTo)
            {
                lblInfoTo.Text = Resources.DlgPiLabelInfoNoValue;
            }

            if (isExistsLblSecPointFrom)
            {
                lblSecPointFrom.Text = Resources.DlgPiLabelInfoNoValue;
            }

            if (isExistsLblSecPointTo)
            {
                lblSecPointTo.Text = Resources.DlgPiLabelInfoNoValue;
            }

            if (isExistsLblCoordFrom)
            {
                lblCoordFrom.Text = Resources.DlgPiLabelInfoNoValue;
            }

            if (isExistsLblCoordTo)
            {
                lblCoordTo.Text = Resources.DlgPiLabelInfoNoValue;
            }

            if (isExistsLblDepthFrom)
            {
                lblDepthFrom.Text = Resources.DlgPiLabelInfoNoValue;
            }

            if (isExistsLblDepthTo)
            {
                lblDepthTo.Text = Resources.DlgPiLabelInfoNoValue;
            }

            if (isExistsLblZFrom)
            {
                lblZFrom.Text = Resources.DlgPiLabelInfoNoValue;
            }

            if (isExistsLblZTo)
            {
                lblZTo.Text = Resources.DlgPiLabelInfoNoValue;
            }
        }
        #endregion

        /// <summary>
        /// The button passes true to CreateSectionName, which limits the run to the current record
        /// and asks before overwriting a designation. The admin menu entry passes false.
        /// </summary>
        private void btnCreateName_Click(object sender, EventArgs e)
        {
            CreateSectionName(sender, e, true);
        }

        /// <summary>
        /// The button limits the arrow-direction run to the current record; the admin menu entry
        /// reaches the same method with false.
        /// </summary>
        private void btnCalcArrowDir_Click(object sender, EventArgs e)
        {
            CalculateArrowDir(sender, e, true);
        }

        #region Copy Depth and Z from start node

        private void btnCopyDepthFrom_Click(object sender, EventArgs e)
        {
            // Uses the handler from the last record check. Nothing happens before the first check,
            // when the section has no start node, or when the node has no depth. The value is
            // written to the stored feature through saveNewValueToFeature, not into the form
            // control.
            if (secFromTo != null && secFromTo.IsFidStartPoint)
            {
                double depth = 0;
                if (secFromTo.GetDepth(SectionFromTo.From, out depth))
                {
                    saveNewValueToFeature("INPUT_DEPTH", depth);
                }
            }
        }
        private void btnCopyDepthTo_Click(object sender, EventArgs e)
        {
            // Mirrors the start-side copy: takes the end node's depth and writes it to
            // OUTPUT_DEPTH.
            if (secFromTo != null && secFromTo.IsFidEndPoint)
            {
                double depth = 0;
                if (secFromTo.GetDepth(SectionFromTo.To, out depth))
                {
                    saveNewValueToFeature("OUTPUT_DEPTH", depth);
                }
            }
        }

        private void btnCopyZFrom_Click(object sender, EventArgs e)
        {
            // Copies the start node's bottom elevation into INPUT_Z. On the next record check,
            // INPUT_STEP is then expected to be 0 for that node.
            if (secFromTo != null && secFromTo.IsFidStartPoint)
            {
                double z = 0;
                if (secFromTo.GetBottomElevation(SectionFromTo.From, out z))
                {
                    saveNewValueToFeature("INPUT_Z", z);
                }
            }
        }

        private void btnCopyZTo_Click(object sender, EventArgs e)
        {
            // Copies the end node's bottom elevation into OUTPUT_Z. By the fall height check,
            // OUTPUT_FALL_HEIGHT is then expected to be 0.
            if (secFromTo != null && secFromTo.IsFidEndPoint)
            {
                double z = 0;
                if (secFromTo.GetBottomElevation(SectionFromTo.To, out z))
                {
                    saveNewValueToFeature("OUTPUT_Z", z);
                }
            }
        }

        /// <summary>
        /// Writes one numeric attribute of the current section. The section is fetched through the
        /// active document's connection by the dialog's FID, changed, updated, and the dialog is
        /// refreshed and activated. Without an active document a message box is shown, and if no
        /// feature is found the call returns silently.
        /// </summary>
        private void saveNewValueToFeature(string attrSec, double newValue)
        {
            Document doc = Application.Documents.Active;
            if (doc == null)
            {
                Application.MessageBox(Resources.norlavan00001msg, Resources.genModulName);
                return;
            }
            // The feature class is looked up on the active document, not on the dialog's own
            // connection.
            var fcSec = doc.Connection.FeatureClasses["WW_PI_SECTION"];
            var recSec = fcSec.GetFeature(Dialog.Record.Fid());
            if (recSec != null)
            {
                try
                {
                    // The attribute name comes from the caller and must be a WW_PI_SECTION column,
                    // such as INPUT_DEPTH or OUTPUT_Z.
                    recSec.Attributes[attrSec].Value = newValue;
                    fcSec.UpdateFeature(ref recSec);
                    Dialog.Refresh();
                    Dialog.Activate();
                }
                catch (RootJobIsReadOnlyException ex)
                {
                    // Read-only job exceptions show their own message as an error. Any other
                    // failure falls through to the bare catch, which shows a generic module
                    // message.
                    Application.MessageBox(ex.Message, Resources.genModulName, MessageBoxIcon.Error);
                }
                catch (JobIsReadOnlyException ex)
                {
                    Application.MessageBox(ex.Message, Resources.genModulName, MessageBoxIcon.Error);
                }
                catch
                {
                    Application.MessageBox(Resources.norlavan00003msg, Resources.genModulName, MessageBoxIcon.Error);
                }
            }
            else
            {
                return;
            }
        }

        #endregion

        #region Other functions

        /// <summary>
        /// Tests presence by API name. Load calls it before every ApiItem cast, so the casts only
        /// run for controls that exist.
        /// </summary>
        private bool checkIsControlOnForm(string labelName)
        {
            if (!Dialog.Controls.Contains(labelName))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Open Dialog Form

        private void lblInfoForm_DoubleClick(object sender, EventArgs e)
        {
            // Opens the start node's dialog, but only when the last record check found a start
            // node.
            if (secFromTo != null && secFromTo.IsFidStartPoint)
            {
                this.Document.OpenDialog(secFromTo.GetFeature(SectionFromTo.From));
            }
        }

        private void lblInfoTo_DoubleClick(object sender, EventArgs e)
        {
            if (secFromTo != null && secFromTo.IsFidEndPoint)
            {
                this.Document.OpenDialog(secFromTo.GetFeature(SectionFromTo.To));
            }
        }

        private void lblSecPointFrom_DoubleClick(object sender, EventArgs e)
        {
            // Opens the start section point's dialog when the handler reports one; the To label
            // does the same for the end point.
            if (secFromTo != null && secFromTo.IsSectionPointFrom)
            {
                this.Document.OpenDialog(secFromTo.GetSectionPoint(SectionFromTo.From));
            }
        }

        private void lblSecPointTo_DoubleClick(object sender, EventArgs e)
        {
            if (secFromTo != null && secFromTo.IsSectionPointTo)
            {
                this.Document.OpenDialog(secFromTo.GetSectionPoint(SectionFromTo.To));
            }
        }
        #endregion

        /// <summary>
        /// Runs the settings' default method on the current record only. When the setting is -1,
        /// this button is disabled by Load and never re-enabled here, so -1 does not reach this
        /// cast through the button.
        /// </summary>
        private void btnCalcSection_Click(object sender, EventArgs e)
        {
            CalculationsSection(sender, e,
                        (SectionsCalculateMethods)Convert.ToInt32(wwSettings.CalcSectionDefault),
                        true);
        }

        /// <summary>
        /// The menu entries name their method explicitly and pass false, which leaves
        /// ExecuteCurrentRecordOnly off.
        /// </summary>
        private void MnuItemCalcDepth_Click(object sender, Autodesk.Map.IM.Forms.Events.MenuItemClickEventArgs e)
        {
            CalculationsSection(sender, e,
                        SectionsCalculateMethods.Depth,
                        false);
        }

        private void MnuItemCalcStep_Click(object sender, Autodesk.Map.IM.Forms.Events.MenuItemClickEventArgs e)
        {
            CalculationsSection(sender, e,
                        SectionsCalculateMethods.Step,
                        false);
        }

        private void MnuItemCalcBotEle_Click(object sender, Autodesk.Map.IM.Forms.Events.MenuItemClickEventArgs e)
        {
            CalculationsSection(sender, e,
                        SectionsCalculateMethods.BottomHeight,
                        false);
        }

        private void MnuItemCalcSloLen_Click(object sender, Autodesk.Map.IM.Forms.Events.MenuItemClickEventArgs e)
        {
            // Slope and length, as well as fitting points, are reachable only from the menu, so
            // they always run with singleExecute false.
            CalculateSectionSlopeAndLength(sender, e, false);
        }

        private void MnuItemCalcFittingPoints_Click(object sender, Autodesk.Map.IM.Forms.Events.MenuItemClickEventArgs e)
        {
            CalculateFittingPointsHeight(sender, e, false);
        }

        #region Admin Funktions

        private void MnuAdminCreateName_Click(object sender, Autodesk.Map.IM.Forms.Events.MenuItemClickEventArgs e)
        {
            CreateSectionName(sender, e, false);
        }

        /// <summary>
        /// Admin batch that rewrites FID_FEATURE_FROM and FID_FEATURE_TO from the utility features
        /// found by a fresh handler for each section. Unlike the other commands, it sets no
        /// ExecuteCurrentRecordOnly.
        /// </summary>
        private void MnuAdminSetSecFromTo_Click(object sender, Autodesk.Map.IM.Forms.Events.MenuItemClickEventArgs e)
        {
            FeatureClass featureClass = Document.Connection.FeatureClasses["WW_PI_SECTION"];

            MultiExecutionHelper.Execute(
                dialog: Dialog,
                logger: logger,
                dialogTitle: Resources.SectionDialogPluginCalculateSectionsDialogTitle,
                progressBarText: Resources.SectionDialogPluginResetSectionsProgressBarText,
                batchEditTable: "WW_PI_SECTION",
                transactionGroup: Resources.genModulName,
                action: (feature, multiExecutionHandler, multiExecutionSettings) =>
                {
                    bool changedFeature = false;
                    Feature recUtil = feature;

                    // This local hides the field of the same name, so the batch leaves the
                    // dialog's stored handler untouched.
                    SectionFromToHandler secFromTo = new SectionFromToHandler(feature, logger);

                    // Each end is written independently. A section with only one end found is
                    // still saved, and an error is recorded only when neither end is found, in
                    // which case nothing is saved.
                    if (secFromTo.IsUtilStartPoint)
                    {
                        feature.Attributes["FID_FEATURE_FROM"].Value = secFromTo.GetFIDUtilityFrom();
                        changedFeature = true;
                    }

                    if (secFromTo.IsUtilEndPoint)
                    {
                        feature.Attributes["FID_FEATURE_TO"].Value = secFromTo.GetFIDUtilityTo();
                        changedFeature = true;
                    }

                    // saves the calculated results
                    if (changedFeature)
                    {
                        // UpdateFeature takes the variable by ref and may replace it, so recUtil
                        // is reassigned to carry the saved object into the result.
                        featureClass.UpdateFeature(ref feature);
                        recUtil = feature;
                    }
                    else
                    {
                        multiExecutionHandler.AddError(feature.FID, Resources.SectionDialogPluginCannotFindStartOrEndpointError);
                    }

                    return new MultiExecutionResult(feature, recUtil);
                }
                );
        }

        private void MnuAdminCalcArrowDir_Click(object sender, Autodesk.Map.IM.Forms.Events.MenuItemClickEventArgs e)
        {
            CalculateArrowDir(sender, e, false);
        }

        private void MnuAdminCalcIsVirtual_Click(object sender, Autodesk.Map.IM.Forms.Events.MenuItemClickEventArgs e)
        {
            CalculateIsVirtual(sender, e, false);
        }

        private void MnuAdminCreateSecPoint_Click(object sender, Autodesk.Map.IM.Forms.Events.MenuItemClickEventArgs e)
        {
            // Creates section points for every processed section using a new creator per feature
            // on the document connection. The action returns the feature as both parts of the
            // result.
            MultiExecutionHelper.Execute(
                dialog: Dialog,
                logger: logger,
                dialogTitle: Resources.SectionDialogPluginCalculateSectionsDialogTitle,
                progressBarText: Resources.SectionDialogPluginCreatingSectionsProgressbarText,
                batchEditTable: "WW_PI_SECTION",
                transactionGroup: Resources.genModulName,
                action: (feature, multiExecutionHandler, multiExecutionSettings) =>
                {

                    SectionPointCreator secPointCreator = new SectionPointCreator(logger, Document.Connection, false);
                    secPointCreator.CreateSectionPointOnSection(feature);
                    return new MultiExecutionResult(feature, feature);
                }
                );
        }

        private void MnuAdminCreateSewerObjects_Click(object sender, Autodesk.Map.IM.Forms.Events.MenuItemClickEventArgs e)
        {
            CreateSewer(sender, e, false);
        }
        #endregion


        #region Button Create Sewer
        private void btnCreateSewer_Click(object sender, EventArgs e)
        {
            CreateSewer(sender, e, true);

        }



        /// <summary>
        /// Both the button and the admin entry go through here. The settings builder sets
        /// ExecuteCurrentRecordOnly from singleExecute, so the button handles only the current
        /// section.
        /// </summary>
        private void CreateSewer(object sender, EventArgs e, bool singleExecute)
        {
            FeatureClass sectionFeatureClass = Application.Documents.Active.Connection.FeatureClasses["WW_PI_SECTION"];

            MultiExecutionHelper.Execute(CreateSewerMultiExecutionSettings(singleExecute, sectionFeatureClass));
        }

        private MultiExecutionSettings CreateSewerMultiExecutionSettings(bool singleExecute, FeatureClass sectionFeatureClass)
        {
            return new MultiExecutionSettings(
                dialog: Dialog,
                logger: logger,
                dialogTitle: Resources.SectionDialogPluginMultiExecCreateSewersDialogTitle,
                progressBarText: Resources.SectionDialogPluginCreateSewersProgressBarText,
                batchEditTable: "WW_PI_SECTION",
                transactionGroup: Resources.genModulName,
                action: (feature, multiExecutionHandler, multiExecutionSettings) => CreateSewers(feature, multiExecutionHandler)
                )
            { ExecuteCurrentRecordOnly = singleExecute };
        }

        /// <summary>
        /// Creates one WW_PI_SEWER feature for each section that has none. Values are copied from
        /// the section, and a designation is derived only when the section has one. After a
        /// successful insert, the sewer's FID is stored in FID_PI_SEWER and the section is saved.
        /// Sections already linked are returned unchanged, so repeated runs do not add further
        /// sewers to them.
        /// </summary>
        private MultiExecutionResult CreateSewers(Feature sectionFeature, MultiExecutionHandler multiExecutionHandler)
        {
            Feature recordSection = sectionFeature;

            if (HasSectionSewerObject(sectionFeature))
            {
                return new MultiExecutionResult(sectionFeature, sectionFeature);
            }

            // The sewer is created in memory first; it is persisted only by the InsertFeature call
            // below.
            Feature sewerFeature = Document.Connection.FeatureClasses["WW_PI_SEWER"].CreateFeature();

            SectionSewerHelper.CopySectionValuesToSewer(recordSection, sewerFeature);

            if (!recordSection.Attributes["DESIGNATION"].IsDBNull)
            {
                SectionSewerHelper.CreateSewerDesignation(recordSection.Attributes["DESIGNATION"].ValueString, sewerFeature);
            }

            // The sewer FID is read only after InsertFeature, which takes the feature by ref. If
            // the insert returns false, the section stays unlinked and no error is recorded.
            if (Document.Connection.FeatureClasses["WW_PI_SEWER"].InsertFeature(ref sewerFeature))
            {
                sectionFeature.Attributes["FID_PI_SEWER"].Value = sewerFeature.FID;
                Document.Connection.FeatureClasses["WW_PI_SECTION"].UpdateFeature(ref sectionFeature);
            }

            // recordSection still refers to the incoming object, while sectionFeature may have
            // been replaced by UpdateFeature.
            return new MultiExecutionResult(recordSection, sectionFeature);
        }

        /// <summary>
        /// Any non-null FID_PI_SEWER counts as linked. Whether the referenced sewer still exists is
        /// not checked.
        /// </summary>
        private static bool HasSectionSewerObject(Feature sectionFeature)
        {
            return !sectionFeature.Attributes["FID_PI_SEWER"].IsDBNull;
        }
        #endregion


        #region Button Create Name

        private void CreateSectionName(object sender, EventArgs e, bool singleExecute)
        {
            var sectionFeatureClass = Application.Documents.Active.Connection.FeatureClasses["WW_PI_SECTION"];

            MultiExecutionHelper.Execute(CreateSectionNameMultiExecutionSettings(singleExecute, sectionFeatureClass));
        }

        /// <summary>
        /// When the handler cannot derive a designation, the section is left as is and no error is
        /// added. In a single run, an existing designation is overwritten only after a Yes answer,
        /// and No is the default button. Batch runs overwrite without asking.
        /// </summary>
        private MultiExecutionSettings CreateSectionNameMultiExecutionSettings(bool singleExecute, FeatureClass sectionFeatureClass)
        {
            return new MultiExecutionSettings(
                dialog: Dialog,
                logger: logger,
                dialogTitle: Resources.SectionDialogPluginCalculateSectionsDialogTitle,
                progressBarText: Resources.SectionDialogPluginSectionsCalculationProgressText,
                batchEditTable: "WW_PI_SECTION",
                transactionGroup: Resources.genModulName,
                action: (feature, multiExecutionHandler, multiExecutionSettings) =>
                {
                    Feature recordSection = feature;
                    string sectionDesignation = string.Empty;

                    SectionFromToHandler sectionFromTo = new SectionFromToHandler(feature, logger);
                    if (sectionFromTo.GetSectionDesignation(out sectionDesignation))
                    {
                        //if single execute ask if designation should be overwritten
                        if (singleExecute)
                        {
                            if (!feature.Attributes["DESIGNATION"].IsDBNull)
                            {
                                var buttons = MessageBoxButtons.YesNo;
                                var icon = MessageBoxIcon.Question;
                                var defaultButton = MessageBoxDefaultButton.Button2;

                                var userAnswer = MessageBox.Show(Resources.SectionDialogPluginSectionDesignationOverwriteQuestion, Resources.genModulName, buttons, icon, defaultButton);

                                // Answering No sets ExitLoop and leaves the section unsaved.
                                if (userAnswer == DialogResult.No)
                                {
                                    return new MultiExecutionResult(feature, recordSection) { ExitLoop = true };
                                }
                            }
                        }
                        // The attribute is set through feature but saved through recordSection.
                        // Both are the same object at this point.
                        feature.Attributes["DESIGNATION"].Value = sectionDesignation;
                        sectionFeatureClass.UpdateFeature(ref recordSection);
                    }
                    return new MultiExecutionResult(feature, recordSection);
                })
            { ExecuteCurrentRecordOnly = singleExecute };
        }
        #endregion



        #region calculation arrow dir

        /// <summary>
        /// The run starts only when the active connection has both WW_PI_SECTION and WW_LINE;
        /// otherwise the click does nothing and shows no message.
        /// </summary>
        private void CalculateArrowDir(object sender, System.EventArgs e, bool singleExecute)
        {

            Document doc = this.Application.Documents.Active;

            FeatureClass fcSection = doc.Connection.FeatureClasses["WW_PI_SECTION"];

            FeatureClass fcLine = doc.Connection.FeatureClasses["WW_LINE"];
            if (fcSection == null || fcLine == null)
            {
                return;
            }

            MultiExecutionHelper.Execute(new MultiExecutionSettings(
                dialog: Dialog,
                logger: logger,
                dialogTitle: Resources.SectionDialogPluginSectionRefreshArrowDirectionDialogTitle,
                progressBarText: Resources.SectionDialogPluginRefreshSectionArrowDirectionProgressbarText,
                batchEditTable: "WW_PI_SECTION",
                transactionGroup: Resources.genModulName,
                action: (feature, multiExecutionHandler, multiExecutionSettings) =>
                {
                    Feature recSection = feature;

                    // Each section gets a fresh calculator. The section is saved only when
                    // IsCalcOk is true, and failed sections are left unchanged without an error
                    // entry.
                    SectionArrowDirCalulate arrowDirCalc = new SectionArrowDirCalulate(feature, logger);

                    if (arrowDirCalc.IsCalcOk)
                    {
                        feature.Attributes["ARROW_DIR"].Value = arrowDirCalc.ArrowDir;

                        fcSection.UpdateFeature(ref recSection);
                    }
                    return new MultiExecutionResult(feature, recSection);
                }
                )
            { ExecuteCurrentRecordOnly = singleExecute });

        }

        private void CalculateIsVirtual(object sender, System.EventArgs e, bool singleExecute)
        {
            // Each section is passed to the helper together with the handler and logger. This
            // action saves nothing itself and returns the section as both parts of the result.
            MultiExecutionHelper.Execute(new MultiExecutionSettings(
                dialog: Dialog,
                logger: logger,
                dialogTitle: Resources.SectionDialogPluginSectionsCalculateIsVirtualDialogTitle,
                progressBarText: Resources.SectionDialogPluginCalculatingIsVirtual,
                batchEditTable: "WW_PI_SECTION",
                transactionGroup: Resources.genModulName,
                action: (feature, multiExecutionHandler, multiExecutionSettings) =>
                {
                    Feature recSection = feature;
                    SectionCalculationHelpers.CalculateIsVirtualAndUpdateWwLine(recSection, multiExecutionHandler, logger);
                    return new MultiExecutionResult(feature, recSection);
                }
                )
            { ExecuteCurrentRecordOnly = singleExecute });
        }
        #endregion

        #region Calculation
        /// <summary>
        /// Runs the chosen height calculation for each section. When CalculateResult returns true,
        /// slope and length are recalculated on the same in-memory feature and both results are
        /// saved in one update; the helper's own return value is ignored. When it returns false,
        /// nothing is saved, even if an attribute was set before an exception.
        /// </summary>
        private void CalculationsSection(object sender, EventArgs e, SectionsCalculateMethods method, bool singleExecute)
        {
            var fc = Document.Connection.FeatureClasses["WW_PI_SECTION"];

            MultiExecutionHelper.Execute(new MultiExecutionSettings(
                dialog: Dialog,
                logger: logger,
                dialogTitle: Resources.SectionDialogPluginCalculateSectionsDialogTitle,
                progressBarText: Resources.SectionDialogPluginSectionsCalculationProgressText,
                batchEditTable: "WW_PI_SECTION",
                transactionGroup: Resources.genModulName,
                action: (feature, multiExecutionHandler, multiExecutionSettings) =>
                {
                    Feature recSection = feature;

                    if (CalculateResult(method, ref recSection, ref multiExecutionHandler))
                    {
                        SectionCalculationHelpers.CalculateSlopeAndLengthResult(recSection, multiExecutionHandler, logger);

                        fc.UpdateFeature(ref recSection);
                    }


                    return new MultiExecutionResult(feature, recSection);
                }
                )
            { ExecuteCurrentRecordOnly = singleExecute });
        }

        /// <summary>
        /// Fills the input and output side of one section for the given method from its start and
        /// end nodes, writing into rec without saving. It returns false only when neither side
        /// could be computed or an exception occurred. A single missing side adds an error but
        /// still returns true. The variables step and outputHeight hold whatever the method
        /// targets: depth, step or height.
        /// </summary>
        private bool CalculateResult(SectionsCalculateMethods method, ref Feature rec, ref MultiExecutionHandler multiExeHandler)
        {
            bool calcStep = false;
            // -1 is only an initial value. It is never written, because each side writes only
            // after its calc flag turns true.
            double step = -1;

            bool calcOutputHeight = false;
            double outputHeight = -1;

            bool checkCalculation = false;

            SectionFromToHandler secFromTo = new SectionFromToHandler(rec, logger);

            try
            {

                switch (method)
                {
                    // INPUT_DEPTH needs the start node's REF_Z. INPUT_Z is preferred; otherwise
                    // INPUT_STEP with the node's bottom elevation is used. The record check
                    // expects depth = REF_Z − INPUT_Z with INPUT_Z = bottom + step. For example,
                    // REF_Z 405.00, bottom 401.80 and step 0.70 give INPUT_Z 402.50 and depth
                    // 2.50.
                    case SectionsCalculateMethods.Depth:
                        //Berechnung Tiefe
                        //----------------------------
                        //Anfang
                        ICalculateDepth calcAnfang = new HeightCalculations();
                        if (secFromTo.IsFidStartPoint)
                        {
                            if (!secFromTo.GetFeature(SectionFromTo.From).Attributes["REF_Z"].IsDBNull)
                            {
                                if (!rec.Attributes["INPUT_Z"].IsDBNull)
                                {
                                    step = calcAnfang.Calculate(secFromTo.GetFeature(SectionFromTo.From).Attributes["REF_Z"].ValueDouble, rec.Attributes["INPUT_Z"].ValueDouble);

                                    calcStep = true;
                                }
                                else if (!rec.Attributes["INPUT_STEP"].IsDBNull && !secFromTo.GetFeature(SectionFromTo.From).Attributes["BOTTOM_ELEVATION"].IsDBNull)
                                {
                                    double bottomHeight = secFromTo.GetFeature(SectionFromTo.From).Attributes["BOTTOM_ELEVATION"].ValueDouble;
                                    // The fallback subtracts INPUT_STEP from the result for REF_Z
                                    // and the node's bottom elevation, replacing the missing
                                    // INPUT_Z.
                                    step = calcAnfang.Calculate((Convert.ToDouble(secFromTo.GetFeature(SectionFromTo.From).Attributes["REF_Z"].ValueDouble)), bottomHeight) - (Convert.ToDouble(rec.Attributes["INPUT_STEP"].ValueDouble));

                                    calcStep = true;
                                }
                                else
                                {
                                    calcStep = false;
                                }

                                if (calcStep)
                                {
                                    rec.Attributes["INPUT_DEPTH"].Value = step;
                                }
                            }
                        }

                        //Auslaufende Strecke
                        //----------------------------
                        //Endpunkt
                        ICalculateDepth calcEnd = new HeightCalculations();
                        // The end side repeats the pattern with the end node, OUTPUT_Z and
                        // OUTPUT_FALL_HEIGHT, and writes OUTPUT_DEPTH.
                        if (secFromTo.IsFidEndPoint)
                        {
                            if (!secFromTo.GetFeature(SectionFromTo.To).Attributes["REF_Z"].IsDBNull)
                            {
                                if (!rec.Attributes["OUTPUT_Z"].IsDBNull)
                                {

                                    outputHeight = calcEnd.Calculate((Double)secFromTo.GetFeature(SectionFromTo.To).Attributes["REF_Z"].ValueDouble, (Double)rec.Attributes["OUTPUT_Z"].ValueDouble);

                                    calcOutputHeight = true;
                                }
                                else if (!rec.Attributes["OUTPUT_FALL_HEIGHT"].IsDBNull && !secFromTo.GetFeature(SectionFromTo.To).Attributes["BOTTOM_ELEVATION"].IsDBNull)
                                {
                                    Double bottomHeight = (Double)secFromTo.GetFeature(SectionFromTo.To).Attributes["BOTTOM_ELEVATION"].ValueDouble;

                                    outputHeight = (Double)calcEnd.Calculate((Double)secFromTo.GetFeature(SectionFromTo.To).Attributes["REF_Z"].ValueDouble, bottomHeight) - (Double)rec.Attributes["OUTPUT_FALL_HEIGHT"].ValueDouble;

                                    calcOutputHeight = true;
                                }
                                else
                                {
                                    calcOutputHeight = false;
                                }

                                if (calcOutputHeight)
                                {
                                    rec.Attributes["OUTPUT_DEPTH"].Value = outputHeight;
                                }
                            }
                        }

                        // Neither side computed gives an error and false, so the caller saves
                        // nothing. One side missing gives an error naming that side, but true, so
                        // the side that worked is still saved. Both sides give true with no error.
                        if (!calcStep && !calcOutputHeight)
                        {
                            multiExeHandler.AddError(rec.FID, Resources.SectionDialogPluginCannotCalculateInputDepthAndOutputDepthError);
                            checkCalculation = false;
                        }
                        else if (!calcStep)
                        {
                            multiExeHandler.AddError(rec.FID, Resources.SectionDialogPluginInputDepthCannotBeCalculatedError);
                            checkCalculation = true;
                        }
                        else if (!calcOutputHeight)
                        {
                            multiExeHandler.AddError(rec.FID, Resources.SectionDialogPluginOutputDepthCannotBeCalculatedError);
                            checkCalculation = true;
                        }
                        else
                        {
                            checkCalculation = true;
                        }

                        break;
                    // INPUT_STEP needs the start node's bottom elevation. INPUT_Z is preferred;
                    // otherwise INPUT_DEPTH with REF_Z is used. By the record-check rules, REF_Z
                    // 405.00, bottom 401.80 and depth 2.50 mean INPUT_Z 402.50 and a step of 0.70.
                    case SectionsCalculateMethods.Step:
                        //Berechnung Schritte
                        //----------------------------
                        //Anfang
                        ICalculateDepth calcAnfangStep = new HeightCalculations();
                        if (secFromTo.IsFidStartPoint)
                        {
                            if (!secFromTo.GetFeature(SectionFromTo.From).Attributes["BOTTOM_ELEVATION"].IsDBNull)
                            {
                                double bottomHeight = (Double)secFromTo.GetFeature(SectionFromTo.From).Attributes["BOTTOM_ELEVATION"].ValueDouble;
                                if (!rec.Attributes["INPUT_Z"].IsDBNull)
                                {
                                    step = calcAnfangStep.Calculate((Double)rec.Attributes["INPUT_Z"].ValueDouble, bottomHeight);

                                    calcStep = true;
                                }
                                else if (!rec.Attributes["INPUT_DEPTH"].IsDBNull && !secFromTo.GetFeature(SectionFromTo.From).Attributes["REF_Z"].IsDBNull)
                                {
                                    double refHeight = (Double)secFromTo.GetFeature(SectionFromTo.From).Attributes["REF_Z"].ValueDouble;
                                    // The fallback subtracts INPUT_DEPTH from the result for REF_Z
                                    // and bottom instead of starting from INPUT_Z.
                                    step = calcAnfangStep.Calculate(refHeight, bottomHeight) - (Double)rec.Attributes["INPUT_DEPTH"].ValueDouble;

                                    calcStep = true;
                                }
                                else
                                {
                                    calcStep = false;
                                }

                                if (calcStep)
                                {
                                    rec.Attributes["INPUT_STEP"].Value = step;
                                }
                            }
                        }

                        //Auslaufende Strecke
                        //----------------------------
                        //Endpunkt
                        ICalculateDepth calcEndeStep = new HeightCalculations();
                        // End side: fills OUTPUT_FALL_HEIGHT from OUTPUT_Z, or from OUTPUT_DEPTH
                        // with the end node's REF_Z, provided the node has a bottom elevation.
                        if (secFromTo.IsFidEndPoint)
                        {
                            if (!secFromTo.GetFeature(SectionFromTo.To).Attributes["BOTTOM_ELEVATION"].IsDBNull)
                            {
                                Double bottomHeight = (Double)secFromTo.GetFeature(SectionFromTo.To).Attributes["BOTTOM_ELEVATION"].ValueDouble;
                                if (!rec.Attributes["OUTPUT_Z"].IsDBNull)
                                {
                                    outputHeight = calcEndeStep.Calculate((Double)rec.Attributes["OUTPUT_Z"].ValueDouble, bottomHeight);

                                    calcOutputHeight = true;
                                }
                                else if (!rec.Attributes["OUTPUT_DEPTH"].IsDBNull && !secFromTo.GetFeature(SectionFromTo.To).Attributes["REF_Z"].IsDBNull)
                                {
                                    Double refHeight = (Double)secFromTo.GetFeature(SectionFromTo.To).Attributes["REF_Z"].ValueDouble;

                                    outputHeight = (Double)calcEndeStep.Calculate(refHeight, bottomHeight) - (Double)rec.Attributes["OUTPUT_DEPTH"].ValueDouble;

                                    calcOutputHeight = true;
                                }
                                else
                                {
                                    calcOutputHeight = false;
                                }

                                if (calcOutputHeight)
                                {
                                    rec.Attributes["OUTPUT_FALL_HEIGHT"].Value = outputHeight;
                                }
                            }
                        }

                        if (!calcStep && !calcOutputHeight)
                        {
                            multiExeHandler.AddError(rec.FID, Resources.SectionDialogPluginCannotCalculateInputstepAndDepthError);
                            checkCalculation = false;
                        }
                        else if (!calcStep)
                        {
                            multiExeHandler.AddError(rec.FID, Resources.SectionDialogPluginCannotCalculateInputStepError);
                            checkCalculation = true;
                        }
                        else if (!calcOutputHeight)
                        {
                            multiExeHandler.AddError(rec.FID, Resources.SectionDialogPluginCannotCalculateOutputHeightError);
                            checkCalculation = true;
                        }
                        else
                        {
                            checkCalculation = true;
                        }
                        break;
                    // INPUT_Z is computed from REF_Z and INPUT_DEPTH first, and otherwise from the
                    // bottom elevation and INPUT_STEP. Unlike the other methods, no single node
                    // attribute is required up front. By the record-check rules, REF_Z 405.00 with
                    // depth 2.50, or bottom 401.80 with step 0.70, both give INPUT_Z 402.50.
                    case SectionsCalculateMethods.BottomHeight:
                        //Berechnung Sohlhöhen
                        //----------------------------
                        //Anfang
                        if (secFromTo.IsFidStartPoint)
                        {
                            Feature recSecFrom = secFromTo.GetFeature(SectionFromTo.From);
                            if (!recSecFrom.Attributes["REF_Z"].IsDBNull && !rec.Attributes["INPUT_DEPTH"].IsDBNull)
                            {
                                // The casts pick which interface's Calculate runs on the
                                // HeightCalculations instance. Both take two doubles, so the
                                // interface decides the formula.
                                step = ((ICalculateBottomValue)new HeightCalculations()).Calculate(recSecFrom.Attributes["REF_Z"].ValueDouble, rec.Attributes["INPUT_DEPTH"].ValueDouble);

                                calcStep = true;
                            }
                            else if (!recSecFrom.Attributes["BOTTOM_ELEVATION"].IsDBNull && !rec.Attributes["INPUT_STEP"].IsDBNull)
                            {
                                step = ((ICalculateTopValue)new HeightCalculations()).Calculate(recSecFrom.Attributes["BOTTOM_ELEVATION"].ValueDouble, rec.Attributes["INPUT_STEP"].ValueDouble);

                                calcStep = true;
                            }
                            else
                            {
                                calcStep = false;
                            }
                        }
                        else
                        {
                            calcStep = false;
                        }

                        if (calcStep)
                        {
                            rec.Attributes["INPUT_Z"].Value = step;
                        }

                        //Auslaufende Strecke
                        //----------------------------
                        //Endpunkt
                        if (secFromTo.IsFidEndPoint)
                        {
                            // End side: OUTPUT_Z from REF_Z and OUTPUT_DEPTH, else from the bottom
                            // elevation and OUTPUT_FALL_HEIGHT. No end node leaves the output side
                            // uncalculated.
                            Feature recSectionTo = secFromTo.GetFeature(SectionFromTo.To);
                            if (!recSectionTo.Attributes["REF_Z"].IsDBNull && !rec.Attributes["OUTPUT_DEPTH"].IsDBNull)
                            {
                                outputHeight = ((ICalculateBottomValue)new HeightCalculations()).Calculate(recSectionTo.Attributes["REF_Z"].ValueDouble, rec.Attributes["OUTPUT_DEPTH"].ValueDouble);

                                calcOutputHeight = true;
                            }
                            else if (!recSectionTo.Attributes["BOTTOM_ELEVATION"].IsDBNull && !rec.Attributes["OUTPUT_FALL_HEIGHT"].IsDBNull)
                            {
                                outputHeight = ((ICalculateTopValue)new HeightCalculations()).Calculate(recSectionTo.Attributes["BOTTOM_ELEVATION"].ValueDouble, rec.Attributes["OUTPUT_FALL_HEIGHT"].ValueDouble);

                                calcOutputHeight = true;
                            }
                            else
                            {
                                calcOutputHeight = false;
                            }
                        }
                        else
                        {
                            calcOutputHeight = false;
                        }

                        if (calcOutputHeight)
                        {
                            rec.Attributes["OUTPUT_Z"].Value = outputHeight;
                        }

                        if (!calcStep && !calcOutputHeight)
                        {
                            multiExeHandler.AddError(rec.FID, Resources.SectionDialogPluginInputAndOutputHeightCannotBeCalculatedError);
                            checkCalculation = false;
                        }
                        else if (!calcStep)
                        {
                            multiExeHandler.AddError(rec.FID, Resources.SectionDialogPluginInputHeightCannotBeCalculatedError);
                            checkCalculation = true;
                        }
                        else if (!calcOutputHeight)
                        {
                            multiExeHandler.AddError(rec.FID, Resources.SectionDialogPluginOutputHeightCannotBeCalculatedError);
                            checkCalculation = true;
                        }
                        else
                        {
                            checkCalculation = true;
                        }
                        break;
                    // An unsupported method throws inside the try, so the generic catch below
                    // turns it into a per-record error and a false result instead of ending the
                    // batch.
                    default:
                        throw new ArgumentException(Resources.SectionDialogPluginInvalidSectionsCalculatedMethodsProvidedException);
                }
            }
            catch (DivideByZeroException)
            {
                // A division by zero gets its own message, and any other exception records its own
                // message. Both return false, so the caller skips the save.
                multiExeHandler.AddError(rec.FID, Resources.ErrorMessageDivideByZeroException);

                return false;
            }
            catch (Exception ex)
            {
                multiExeHandler.AddError(rec.FID, ex.Message);
                return false;
            }



            return checkCalculation;
        }
        #endregion

        #region Calculate slope & length
        /// <summary>
        /// Recalculates slope and length for each section through the shared helper, which reports
        /// its errors to the handler. A section is saved only when the helper returns true.
        /// </summary>
        private void CalculateSectionSlopeAndLength(object sender, EventArgs e, bool singleExecute)
        {
            var sectionFeatureClass = Document.Connection.FeatureClasses["WW_PI_SECTION"];

            MultiExecutionHelper.Execute(new MultiExecutionSettings(
                dialog: Dialog,
                logger: logger,
                dialogTitle: Resources.SectionDialogPluginSectionsSlopeAndLengthDialogTitle,
                progressBarText: Resources.SectionDialogPluginCalculatingSlopeAndLenghts,
                batchEditTable: "WW_PI_SECTION",
                transactionGroup: Resources.genModulName,
                action: (feature, multiExecutionHandler, multiExecutionSettings) =>
                {
                    Feature recSection = feature;

                    bool checkCalculation = SectionCalculationHelpers.CalculateSlopeAndLengthResult(recSection, multiExecutionHandler, logger);


                    if (checkCalculation)
                    {
                        sectionFeatureClass.UpdateFeature(ref recSection);
                    }


                    return new MultiExecutionResult(feature, recSection);

                }
                )
            { ExecuteCurrentRecordOnly = singleExecute });

        }


        #endregion

        #region Calculate interpolate height call
        private void CalculateFittingPointsHeight(object sender, EventArgs e, bool singleExecute)
        {
            FeatureClass _ = Document.Connection.FeatureClasses["WW_PI_SECTION"];


            // Interpolates fitting point heights from each section through the helper, using the
            // dialog's connection. This action saves nothing itself and returns the section as
            // both parts of the result.
            MultiExecutionHelper.Execute(new MultiExecutionSettings(
                dialog: Dialog,
                logger: logger,
                dialogTitle: Resources.SectionDialogPluginInterpolateHeightDialogTitle,
                progressBarText: Resources.SectionDialogPluginInterpolateHeightProgressbarText,
                batchEditTable: "WW_PI_SECTION",
                transactionGroup: Resources.genModulName,
                action: (feature, multiExecutionHandler, multiExecutionSettings) =>
                {
                    Feature recSection = feature;

                    FittingCalculationHelpers.InterpolateHeightCallFromSection(recSection, Dialog.Connection, multiExecutionHandler, logger);

                    return new MultiExecutionResult(feature, recSection);

                }
                )
            { ExecuteCurrentRecordOnly = singleExecute });



        }
        #endregion
    }
}
