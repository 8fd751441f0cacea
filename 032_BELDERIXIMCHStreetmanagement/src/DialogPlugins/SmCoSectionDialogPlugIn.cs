/*
 * Extends the dialog for section records (SM_CO_SECTION) with controls, menus and toolbar buttons.
 * They compute and check a section's length, width and area, list and link inspections, digitize
 * section geometry and generate section names. On Load, each optional control is looked up by its
 * key and wired up, and a matching flag records whether it was found, so later handlers touch only
 * controls present on the form. Each time a record is checked, a CoSectionHandler is rebuilt for
 * that feature. It fills the info labels and the inspection tree, and the copy buttons, label
 * double-clicks and inspection removal reuse it. Calculations and name generation run on the
 * current record or on every record in the filter, write their results through the SM_CO_SECTION
 * feature class, and then refresh the dialog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Exception.DbException;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources.Desktop;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Streetmanagement.Controllers;
using BELDERIX.IM.CH.Streetmanagement.Functions;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using log4net;
using Button = Autodesk.Map.IM.Forms.Button;
using Label = Autodesk.Map.IM.Forms.Label;
using Menu = Autodesk.Map.IM.Forms.Menu;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;
using Product = Autodesk.Map.IM.Config.Product;
using ToolBarButton = Autodesk.Map.IM.Forms.ToolBarButton;
using TreeView = Autodesk.Map.IM.Forms.TreeView;

namespace BELDERIX.IM.CH.Streetmanagement.DialogPlugins
{
    public class SmCoSectionDialogPlugIn : DialogPlugIn
    {
        /// <summary>
        /// Subscribes the handlers to the plug-in's events and decides, from the product currently
        /// running, whether the digitizing toolbar buttons are offered; for every other product
        /// isMapConnected stays false.
        /// </summary>
        public SmCoSectionDialogPlugIn()
        {
            // Event handlers
            Load += SectionDialogPlugIn_Load;

            ModeChanged += SectionDialogPlugIn_ModeChanging;
            InitMenu += SectionDialogPlugIn_InitMenu;
            RecordChecking += SectionDialogPlugIn_RecordChecking;

            // Check Product
            if (ProductInfo.CurrentlyRunning == Product.UniversalServer)
            {
                this.isMapConnected = true;
            }
        }
        
        /// <summary>
        /// Resolves the product registered under the assembly's AssemblyProductAttribute and asks
        /// the license manager to activate a license for it under the module name. If the product
        /// lookup returns null, a null title is passed on.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            // Expects the assembly to carry an AssemblyProductAttribute, because Product is read
            // from the first one found.
            var productNameOfAssembly = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var product = ProductManager.GetInstance().GetProductByName(productNameOfAssembly);

            var licenseManager = LicenseManager.GetInstance();

            return licenseManager.ActivateLicenseV4(assembly, product?.Title, Resources.genModulName, false, false);
        }

        // Private members
        private log4net.ILog logger;
        /// <summary>
        /// Set only in the constructor; OnInitToolBar adds the digitizing buttons only when this is
        /// true.
        /// </summary>
        private bool isMapConnected;

        private const string btnCalcSectionName = "$SMCALCSECTION";
        /// <summary>
        /// True only when the button is on the form and a calculation default is configured, so
        /// ModeChanged never enables an unconfigured button.
        /// </summary>
        private bool btnCalcSectionExists = false;
        private Autodesk.Map.IM.Forms.Button btnCalcSection;

        private const string btnCopyLengthName = "$SMCOPYLENGTH";
        private bool btnCopyLengthExists = false;
        private Autodesk.Map.IM.Forms.Button btnCopyLength;

        private Autodesk.Map.IM.Forms.Button btnConditionReconstr;
        /// <summary>
        /// Unlike the other control keys this one has no companion flag; the button is only looked
        /// up and wired in Load.
        /// </summary>
        private string btnConditionReconstrName = "$APIBTNCOSECTIONRECONSTR";

        private const string btnCopyAreaName = "$SMCOPYAREA";
        private bool btnCopyAreaExists = false;
        private Autodesk.Map.IM.Forms.Button btnCopyArea;

        private const string lblInfoActCondName = "$APILABELINFOACTCOND";
        private bool lblInfoActCondExists = false;
        private Autodesk.Map.IM.Forms.Label lblActCond;

        private const string tvInspectionsName = "$APINFOCONDLIST";
        /// <summary>
        /// Guards tvInspections in ModeChanged and RecordChecking, so a form without the inspection
        /// tree never touches the null field.
        /// </summary>
        private bool tvAllCondExists = false;
        private Autodesk.Map.IM.Forms.TreeView tvInspections;

        private const string lblInfoLengthName = "$APILABELINFOLENGTH";
        private bool lblInfoLengthExists = false;
        private Autodesk.Map.IM.Forms.Label lblInfoLength;

        private const string lblInfoAreaName = "$APILABELINFOAREA";
        private bool lblInfoAreaExists = false;
        private Autodesk.Map.IM.Forms.Label lblInfoArea;

        private const string btnAddInspectionName = "$APIBTNADDINSPECTION";
        private Autodesk.Map.IM.Forms.Button btnAddInspection;
        
        private const string btnGenerateSectionNameTitle = "$APIBTNGENERATESECTIONNAME";
        private Autodesk.Map.IM.Forms.Button btnGenerateSectionName;
       
        /// <summary>
        /// Rebuilt for the current record in RecordChecking and null until the first successful
        /// build; every click and double-click handler checks it or catches its absence.
        /// </summary>
        private CoSectionHandler sectionHandler;
        /// <summary>
        /// Holds the Closing subscription made on the inspection dialog in BtnAddInspection_Click;
        /// it is disposed before a new one replaces it and again once the closing handler has run.
        /// </summary>
        private Functions.UnDoer<EventHandler> undoer;

        /// <summary>
        /// Created once per plug-in instance; OnInitToolBar adds them to the toolbar and guards
        /// their Click handlers against double subscription.
        /// </summary>
        private Autodesk.Map.IM.Forms.ToolBarButton digitizeLine = new ToolBarButton();
        private Autodesk.Map.IM.Forms.ToolBarButton digitizePolygon = new ToolBarButton();

        /// <summary>
        /// Created once and filled into the dialog menu by SectionDialogPlugIn_InitMenu.
        /// </summary>
        public MenuItem mnuCalcSection = new MenuItem();
        public MenuItem mnuItemCalcLength = new MenuItem();
        public MenuItem mnuItemCalcWidth = new MenuItem();
        public MenuItem mnuItemCalcArea = new MenuItem();

        public MenuItem mnuGenerate = new MenuItem();
        public MenuItem mnuItemGenerateSectionName = new MenuItem();

        private Autodesk.Map.IM.Forms.Menu contextMenuInspection = new Menu();
        private MenuItem contextMenuItemInspection = new MenuItem();

        private SmCalcLists smCalcList = new SmCalcLists();
        /// <summary>
        /// A shared settings instance, so settings loaded by one dialog are seen by all, and Load
        /// reads them only when IsLoadSettings is still false.
        /// </summary>
        private StreetmanagementSettings smSettings = StreetmanagementSettings.Instance;

        /// <summary>
        /// Looks up each optional control by its key only when it is on the form, sets its caption,
        /// look and handler, and records its presence in the matching flag. Controls that are
        /// absent are simply skipped.
        /// </summary>
        private void SectionDialogPlugIn_Load(object sender, EventArgs e)
        {
            logger = LogManager.GetLogger(this.GetType());

            if (!smSettings.IsLoadSettings)
            {
                smSettings.LoadSettings(Document);
            }

            // Button Calculate Section
            if (DialogExtensions.CheckIsControlOnForm(this, btnCalcSectionName))
            {
                btnCalcSection = Dialog.Controls.ApiItem(btnCalcSectionName) as Button;
                btnCalcSection.Click += btnCalcSection_Click;

                // A default of -1 means no calculation method is configured; the button stays
                // disabled and btnCalcSectionExists stays false so ModeChanged never enables it.
                if (smSettings.CalcCoSectionDefault == -1)
                {
                    btnCalcSection.Enabled = false;
                    btnCalcSection.Text = Resources.DlgCoSecCalcBtnTextNoSettings;
                }
                else
                {
                    // Looks up the caption for the configured default method; when the list has no
                    // text for it, the generic caption is used.
                    btnCalcSection.Text = smCalcList.getCoSectionCalcListTextFromSettings(smSettings.CalcCoSectionDefault) ??
                    Resources.DlgCoSecCalcBtnCaptionDefault;

                    btnCalcSectionExists = true;
                }
            }

            // Button Copy Length
            if (DialogExtensions.CheckIsControlOnForm(this, btnCopyLengthName))
            {
                // The flag is set before the lookup, so ModeChanged relies on the control cast to
                // Button successfully.
                btnCopyLengthExists = true;

                btnCopyLength = Dialog.Controls.ApiItem(btnCopyLengthName) as Button;
                btnCopyLength.Desktop.Image = Icons.Copy16.ToBitmap();
                btnCopyLength.ToolTipText = Resources.DlgCoSecCopyLengthBtnToolTip;
                btnCopyLength.Click += btnCopyLength_Click;
            }

            // Button Copy Area
            if (DialogExtensions.CheckIsControlOnForm(this, btnCopyAreaName))
            {
                btnCopyAreaExists = true;

                btnCopyArea = Dialog.Controls.ApiItem(btnCopyAreaName) as Button;
                btnCopyArea.Desktop.Image = Icons.Copy16.ToBitmap();
                btnCopyArea.ToolTipText = Resources.DlgCoSecCopyAreaBtnToolTip;
                btnCopyArea.Click += btnCopyArea_Click;
            }

            // Label Info Length
            if (DialogExtensions.CheckIsControlOnForm(this, lblInfoLengthName))
            {
                lblInfoLengthExists = true;

                lblInfoLength = Dialog.Controls.ApiItem(lblInfoLengthName) as Label;
                // Shows a placeholder until RecordChecking writes the computed value; a
                // double-click opens the line features behind it.
                lblInfoLength.Text = Resources.DlgCoSectionInfoLabelNoValue;
                lblInfoLength.ToolTipText = Resources.DlgCoSectionInfoLabelDoubleClickToolTip;
                lblInfoLength.Desktop.DoubleClick += lblInfoLength_DoubleClick;
                lblInfoLength.Desktop.Cursor = Cursors.Hand;
                lblInfoLength.Desktop.BackColor = Color.LightGray;
            }

            // Label Info Area
            if (DialogExtensions.CheckIsControlOnForm(this, lblInfoAreaName))
            {
                lblInfoAreaExists = true;

                lblInfoArea = Dialog.Controls.ApiItem(lblInfoAreaName) as Label;
                // Same setup as the length label; a double-click opens the area features that make
                // up the section.
                lblInfoArea.Text = Resources.DlgCoSectionInfoLabelNoValue;
                lblInfoArea.ToolTipText = Resources.DlgCoSectionInfoLabelDoubleClickToolTip;
                lblInfoArea.Desktop.DoubleClick += lblInfoArea_DoubleClick;
                lblInfoArea.Desktop.Cursor = Cursors.Hand;
                lblInfoArea.Desktop.BackColor = Color.LightGray;
            }

            // Label Info Actual Condition
            if (DialogExtensions.CheckIsControlOnForm(this, lblInfoActCondName))
            {
                lblInfoActCondExists = true;

                lblActCond = Dialog.Controls.ApiItem(lblInfoActCondName) as Label;
                // Styled large, bold and red so the current condition stands out; a double-click
                // opens the linked inspections.
                lblActCond.Text = Resources.DlgCoSectionInfoLabelNoValueShort;
                lblActCond.ToolTipText = Resources.DlgCoSectionActCondLabelDoubleClickToolTip;
                lblActCond.Desktop.DoubleClick += lblActCond_DoubleClick;
                lblActCond.Desktop.Cursor = Cursors.Hand;
                lblActCond.Desktop.BackColor = Color.LightGray;
                lblActCond.Desktop.ForeColor = Color.Red;
                lblActCond.Desktop.Font = new Font("Arial", 16, FontStyle.Bold);
            }

            if (DialogExtensions.CheckIsControlOnForm(this, tvInspectionsName))
            {
                tvAllCondExists = true;

                tvInspections = Dialog.Controls.ApiItem(tvInspectionsName) as TreeView;
                // Checkboxes are switched off because the tree only lists linked inspections;
                // removal goes through the context menu instead.
                tvInspections.CheckBoxes = false;

                // The menu holds a single delete item, and FillTreeViewInspections passes it to
                // the tree so it is offered on the inspection nodes.
                contextMenuInspection.MenuItems.Add(contextMenuItemInspection, Resources.ContextMenuItemDelete);
                contextMenuItemInspection.Click += ContextMenuItemInspection_Click;
            }

            if (DialogExtensions.CheckIsControlOnForm(this, btnConditionReconstrName))
            {
                btnConditionReconstr = Dialog.Controls.ApiItem(btnConditionReconstrName) as Button;
                btnConditionReconstr.Text = Resources.DlgCoReconstrGoToReconstr;
                btnConditionReconstr.Click += BtnGoToReconstr;
            }

            // Button Add Inspection
            if (DialogExtensions.CheckIsControlOnForm(this, btnAddInspectionName))
            {

                btnAddInspection  = Dialog.Controls.ApiItem(btnAddInspectionName) as Button;
                // The button has no text resource and shows a plain plus sign; clicking it opens a
                // new inspection prefilled with this section.
                btnAddInspection.Text = "+";
                btnAddInspection.Click += BtnAddInspection_Click;
            }

            if (DialogExtensions.CheckIsControlOnForm(this, btnGenerateSectionNameTitle))
            {
                
                btnGenerateSectionName = Dialog.Controls.ApiItem(btnGenerateSectionNameTitle) as Button;
                btnGenerateSectionName.Text = Resources.SmCoSectionDialogPlugIn_SectionDialogPlugIn_BtnGenerateSectionName_Caption;
                btnGenerateSectionName.Click += BtnGenerateSectionName_Click;
            }

        }

        /// <summary>
        /// In Show mode the section-dependent controls are enabled; in every other mode they are
        /// disabled, so calculations and copies cannot run while a record is being edited or
        /// inserted. Only controls whose presence flag is set are touched.
        /// </summary>
        private void SectionDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            if (Dialog.Mode == DialogMode.Show)
            {
                if (btnCalcSectionExists)
                {
                    btnCalcSection.Enabled = true;
                }
                if (btnCopyLengthExists)
                {
                    btnCopyLength.Enabled = true;
                }
                if (btnCopyAreaExists)
                {
                    btnCopyArea.Enabled = true;
                }
                if (tvAllCondExists)
                {
                    tvInspections.Enabled = true;
                }
            }
            else
            {
                if (btnCalcSectionExists)
                {
                    btnCalcSection.Enabled = false;
                }
                if (btnCopyLengthExists)
                {
                    btnCopyLength.Enabled = false;
                }
                if (btnCopyAreaExists)
                {
                    btnCopyArea.Enabled = false;
                }
                if (tvAllCondExists)
                {
                    tvInspections.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Adds a calculation submenu with one item per method, captioned from the calculation
        /// list, and an administration submenu with the section-name generator.
        /// </summary>
        private void SectionDialogPlugIn_InitMenu(object sender, MenuEventArgs e)
        {
            e.Menu.MenuItems.Add(mnuCalcSection, Resources.DlgCoSecMenuCalcTitle);
            // CalcLength
            mnuCalcSection.MenuItems.Add(mnuItemCalcLength, smCalcList.getCoSectionCalcListTextFromSettings((int)SectionsCalculateMethods.Length));
            mnuCalcSection.MenuItems.Add(mnuItemCalcWidth, smCalcList.getCoSectionCalcListTextFromSettings((int)SectionsCalculateMethods.Width));
            mnuCalcSection.MenuItems.Add(mnuItemCalcArea, smCalcList.getCoSectionCalcListTextFromSettings((int)SectionsCalculateMethods.Area));

            // Removing each handler before adding it keeps a single subscription if the menu is
            // initialised more than once.
            mnuItemCalcLength.Click -= mnuItemCalcLength_Click;
            mnuItemCalcLength.Click += mnuItemCalcLength_Click;
            mnuItemCalcWidth.Click -= mnuItemCalcWidth_Click;
            mnuItemCalcWidth.Click += mnuItemCalcWidth_Click;
            mnuItemCalcArea.Click -= mnuItemCalcArea_Click;
            mnuItemCalcArea.Click += mnuItemCalcArea_Click;

            e.Menu.MenuItems.Add(mnuGenerate, Resources.DlgMenuAdminTitle);
            mnuGenerate.MenuItems.Add(mnuItemGenerateSectionName, Resources.SectionDialogPlugIn_MenuAbschnittnamenGenerierenName);

            mnuItemGenerateSectionName.Click -= MnuItemGenerateSectionName_Click;
            mnuItemGenerateSectionName.Click += MnuItemGenerateSectionName_Click;

        }

        /// <summary>
        /// Runs only for an existing record outside Insert mode. It first rebuilds the section
        /// handler and refreshes the info controls, then checks that LENGTH, WIDTH and AREA agree,
        /// attaching warnings to the offending controls. Each part has its own catch, so a failure
        /// in one does not skip the other.
        /// </summary>
        private void SectionDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            if (Dialog.Record.Available && Dialog.Mode != DialogMode.Insert)
            {
                FeatureClass sectionCls = Dialog.FeatureClass;
                try
                {
                    // Clearing the handler first means a failing constructor leaves it null rather
                    // than pointing at the previous record, so the click handlers see no data
                    // instead of stale data.
                    this.sectionHandler = null;
                    TBConnection con = Document.Connection;

                    this.sectionHandler = new CoSectionHandler(ref con, sectionCls.GetFeature(Dialog.Record.Fid()), logger);

                    // Fill controls
                    // Length
                    if (lblInfoLengthExists)
                    {
                        lblInfoLength.Text = sectionHandler.GetLengthString();
                    }

                    // Area
                    if (lblInfoAreaExists)
                    {
                        lblInfoArea.Text = sectionHandler.GetAreaString();
                    }

                    // Current Condition
                    if (lblInfoActCondExists)
                    {
                        lblActCond.Text = sectionHandler.GetActualConditionsString();
                    }

                    // TreeView of inspections
                    if (tvAllCondExists)
                    {
                        FillTreeViewInspections();

                    }

                }
                catch
                {
                    // Any failure while loading the feature or filling the controls is only logged
                    // with the record's FID; the validation below still runs.
                    logger.WarnFormat(Resources.norlavan12002msg, Dialog.Record.Fid());
                }


                try
                {
                    bool canceled = false;
                    // A null result means the form lacks that column control; validation then only
                    // logs which one is missing.
                    Autodesk.Map.IM.Forms.DialogControls.Control length = Dialog.Controls.Item("LENGTH");
                    Autodesk.Map.IM.Forms.DialogControls.Control width = Dialog.Controls.Item("WIDTH");
                    Autodesk.Map.IM.Forms.DialogControls.Control area = Dialog.Controls.Item("AREA");


                    if (length != null && width != null && area != null)
                    {
                        //WIDTH
                        // breakup if width=DBNull
                        if (!canceled && width.ColumnValue.Equals(DBNull.Value))
                        {
                            // Width is the divisor in the consistency test below, so a null width
                            // ends validation here with a single warning.
                            e.AddWarning(width, Resources.ValidationWidthIsInvalid);
                            canceled = true;
                        }
                        //LENGTH <>DBNull && AREA=DBNULL
                        // length == null area != null -->fehler
                        if (!canceled)
                        {
                            // Exactly one of length and area being set means the other can still
                            // be computed from width, so the user gets a hint instead of an
                            // inconsistency warning. When both are null, no warning is added.
                            if (length.ColumnValue.Equals(DBNull.Value) && !area.ColumnValue.Equals(DBNull.Value))
                            {
                                e.AddWarning(length, Resources.ValidationLengthCanBeCalculated);
                                canceled = true;
                            }
                            else if (!length.ColumnValue.Equals(DBNull.Value) && area.ColumnValue.Equals(DBNull.Value))
                            {
                                e.AddWarning(area, Resources.ValidationAreaCanBeCalculated);
                                canceled = true;
                            }
                        }

                        //AREA/WIDTH =LENGTH
                        // a=w*l --> l!=a/w fehler
                        if (!canceled)
                        {
                            // Area divided by width, rounded to two decimals, must equal length
                            // rounded to two decimals; for example area 150 and width 7.5 give
                            // 20.00, which matches a length of 20.004 but not 20.1. A zero width
                            // makes the decimal division throw, and the outer catch logs it.
                            if (Math.Round(Convert.ToDecimal(area.ColumnValue) / Convert.ToDecimal(width.ColumnValue), 2)
                                   .Equals((Math.Round(Convert.ToDecimal(length.ColumnValue), 2))) == false)
                            {
                                e.AddWarning(length, Resources.ValidationValuesNotValid);
                                e.AddWarning(width, Resources.ValidationValuesNotValid);
                                e.AddWarning(area, Resources.ValidationValuesNotValid);
                            }
                        }
                    }
                    else
                    {
                        // When several controls are missing, the last check wins, so AREA is
                        // reported before WIDTH and WIDTH before LENGTH.
                        string missField = "unknow";
                        if (length == null)
                        {
                            missField = "LENGTH";
                        }
                        if (width == null)
                        {
                            missField = "WIDTH";
                        }
                        if (area == null)
                        {
                            missField = "AREA";
                        }
                        logger.WarnFormat(Resources.norlavan00004msg, "Record Checking", missField, "SM_CO_SECTION");
                    }
                }
                catch
                {
                    // Conversion or division errors in validation end up here and are logged as an
                    // error for the section table.
                    logger.ErrorFormat(Resources.norlavan00100msg, "SM_CO_SECTION");
                }
            }
        }

        /// <summary>
        /// Fetches the inspections linked to the current section from the handler, as features
        /// mapped to display text, and rebuilds the tree under one caption branch with the delete
        /// context menu. It needs a non-null sectionHandler, which RecordChecking builds first.
        /// </summary>
        private void FillTreeViewInspections()
        {
            string branchCaption = Resources.SmCoSectionDialogPlugIn_FillTreeViewAllCond_LinkedInspections;
            Dictionary<Feature, string> insepctionDic = this.sectionHandler.GetInstpectionDictionary();
            var inspecionCls = Document.Connection.FeatureClasses["SM_CO_INSPECTION"];

            tvInspections.FillTreeView(inspecionCls, insepctionDic, branchCaption, Document, contextMenuInspection);
        }

        /// <summary>
        /// Copies the length computed from the linked geometry into the LENGTH attribute, but only
        /// when the handler exists and reports a usable length.
        /// </summary>
        private void btnCopyLength_Click(object sender, EventArgs e)
        {
            if (this.sectionHandler != null && this.sectionHandler.CheckLength())
            {
                SaveNewValueToFeature("LENGTH", this.sectionHandler.GetLength());
            }
        }

        /// <summary>
        /// Same as the length copy, writing the computed area into AREA when CheckArea passes.
        /// </summary>
        private void btnCopyArea_Click(object sender, EventArgs e)
        {
            if (this.sectionHandler != null && this.sectionHandler.CheckArea())
            {
                SaveNewValueToFeature("AREA", this.sectionHandler.GetArea());
            }
        }

        /// <summary>
        /// Writes one attribute of the dialog's current section straight to the database and
        /// refreshes the dialog to show it. A missing active document shows a message, and a
        /// missing feature does nothing. Read-only job exceptions show their own message; any other
        /// failure shows a generic error.
        /// </summary>
        private void SaveNewValueToFeature(string attrSec, double newValue)
        {
            var document = Application.Documents.Active;

            if (document == null)
            {
                Application.MessageBox(Resources.norlavan00001msg, Resources.genModulName);
                return;
            }

            FeatureClass section = document.Connection.FeatureClasses["SM_CO_SECTION"];

            // The feature is re-read from the active document's connection by the dialog's FID, so
            // the new value is written to the stored record and not only to the form.
            Feature sec = section.GetFeature(Dialog.Record.Fid());

            if (sec != null)
            {
                try
                {
                    sec.Attributes[attrSec].Value = newValue;
                    section.UpdateFeature(ref sec);
                    Dialog.Refresh();
                    //Insert-Mode is not closed after refresh: Changing Mode to Show
                    Dialog.Activate();
                }
                catch (RootJobIsReadOnlyException ex)
                {
                    Application.MessageBox(ex.Message.ToString(), Resources.genModulName, MessageBoxIcon.Error);
                }
                catch (JobIsReadOnlyException ex)
                {
                    Application.MessageBox(ex.Message.ToString(), Resources.genModulName, MessageBoxIcon.Error);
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

        /// <summary>
        /// Opens a dialog on the line features that make up the section's length, if the handler
        /// has any.
        /// </summary>
        private void lblInfoLength_DoubleClick(object sender, EventArgs e)
        {
            if (this.sectionHandler != null)
            {
                if (this.sectionHandler.CheckLength())
                {
                    Document.OpenDialog(this.sectionHandler.GetLineFeatureList());
                }
            }
        }

        /// <summary>
        /// Opens a dialog on the area features that make up the section, if the handler has any.
        /// </summary>
        private void lblInfoArea_DoubleClick(object sender, EventArgs e)
        {
            if (this.sectionHandler != null)
            {
                if (this.sectionHandler.CheckArea())
                {
                    Document.OpenDialog(this.sectionHandler.GetAreaFeatureList());
                }
            }
        }

        /// <summary>
        /// Opens a dialog on the section's linked inspections when the handler reports at least
        /// one.
        /// </summary>
        private void lblActCond_DoubleClick(object sender, EventArgs e)
        {
            if (this.sectionHandler != null)
            {
                if (this.sectionHandler.CheckInspection())
                {
                    Document.OpenDialog(this.sectionHandler.GetInstpectionList());
                }
            }
        }

        /// <summary>
        /// The button runs the configured default method on the current record only; the default is
        /// an int from settings, cast to the enum.
        /// </summary>
        private void btnCalcSection_Click(object sender, EventArgs e)
        {
            CalculationsSection((SectionsCalculateMethods)(smSettings.CalcCoSectionDefault), true);
        }

        /// <summary>
        /// The menu items pass singleExecute false, so with several records in the filter the user
        /// can choose to calculate all of them.
        /// </summary>
        private void mnuItemCalcLength_Click(object sender, MenuItemClickEventArgs e)
        {
            CalculationsSection(SectionsCalculateMethods.Length, false);
        }

        private void mnuItemCalcWidth_Click(object sender, MenuItemClickEventArgs e)
        {
            CalculationsSection(SectionsCalculateMethods.Width, false);
        }

        private void mnuItemCalcArea_Click(object sender, MenuItemClickEventArgs e)
        {
            CalculationsSection(SectionsCalculateMethods.Area, false);
        }

        /// <summary>
        /// Decides which FIDs to process, then runs the chosen calculation on each and saves every
        /// feature whose value was computed. Per-record problems are collected in the
        /// multi-execution handler. Job read-only and other exceptions stop the loop with a message
        /// box. The finally block reports the collected results and refreshes the dialog however
        /// the method ends.
        /// </summary>
        private void CalculationsSection(SectionsCalculateMethods method, bool singleExecute)
        {
            MultiExecutionHandler multiExeHandler = new MultiExecutionHandler(true, true);

            if (Application.Documents.Active == null)
            {
                logger.Error(Resources.norlavan00001msg);
                Application.MessageBox(Resources.norlavan00001msg, Resources.genModulName);
                return;
            }

            // With no record in the dialog there is nothing to calculate, and this return happens
            // before the try, so no result report is shown.
            if (Dialog.Record.Count < 1)
            {
                return;
            }

            long[] fids;

            // The scope dialog is only shown for menu calls with more than one record; cancelling
            // it returns before any feature is touched.
            if(!singleExecute && Dialog.Record.Count > 1)
            {
                MultiExecutionDialog multiExeDlg = new MultiExecutionDialog(Dialog.Record.Count, Resources.SmCoSectionDialogPlugIn_CalculationsSection_CalculateSections);
                var dlgResult = multiExeDlg.ShowDialog();
                if (dlgResult == DialogResult.OK)
                {
                    if (multiExeDlg.AllInFilter)
                    {
                        fids = Dialog.Record.Fids;
                    }
                    else
                    {
                        fids = new long[] { Dialog.Record.Fid() };
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                // A single-record run suppresses the handler's messages; errors found during the
                // calculation are still added to it.
                multiExeHandler.SetNoMessage();
                fids = new long[] { Dialog.Record.Fid() };
            }

            var sectionCls = Document.Connection.FeatureClasses["SM_CO_SECTION"];
            try
            {
                bool progressBarUsed = false;
                // The progress bar is only started for more than one FID; for example with three
                // FIDs it is set to 1, 2 and 3 in turn.
                if (fids.Length > 1)
                {
                    multiExeHandler.RunProgressBar(Resources.DlgCoSectionCalculating, fids.Length);
                    progressBarUsed = true;
                }

                foreach (long fid in fids)
                {
                    if (progressBarUsed)
                    {
                        multiExeHandler.SetProgressBarValue(Array.IndexOf(fids, fid) + 1);
                    }
                    
                    var curSection = sectionCls.GetFeature(fid);

                    // A FID that no longer resolves to a feature is recorded as an error and
                    // skipped, so one missing record does not stop the batch.
                    if (curSection == null)
                    {
                        multiExeHandler.AddError(fid, Resources.DlgCoSectionRecordNotFound);
                        continue;
                    }

                    // Only features for which CalculateResult returns true are written back;
                    // failed or incomplete ones stay unchanged in the database.
                    if ( CalculateResult(method, ref curSection, ref multiExeHandler))
                    {
                        sectionCls.UpdateFeature(ref curSection);
                    }
                }
                return;
            }
            //If the job is readonly this error occurs so the specific meesage is displayed
            catch (RootJobIsReadOnlyException ex)
            {
                Application.MessageBox(ex.Message, Resources.genModulName, MessageBoxIcon.Error);
                return;
            }
            catch (JobIsReadOnlyException ex)
            {
                Application.MessageBox(ex.Message, Resources.genModulName, MessageBoxIcon.Error);
                return;
            }
            catch (Exception ex)
            {
                Dialog.ApplicationObject.MessageBox(ex.Message, Resources.genModulName, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                // Runs after the return in the try or in a catch: it shows the collected errors or
                // the success message, then reloads and reactivates the dialog so it shows the
                // stored values.
                multiExeHandler.Finish(Application, Resources.genModulName);
                Dialog.Refresh();
                Dialog.Activate();
            }
        }

        /// <summary>
        /// Computes one of LENGTH, WIDTH or AREA on the feature in memory from the other two and
        /// returns whether it did. Missing inputs, division by zero and unknown methods add an
        /// error for the feature's FID and return false, so the caller skips saving it.
        /// </summary>
        private bool CalculateResult(SectionsCalculateMethods method, ref Feature rec, ref MultiExecutionHandler multiExeHandler)
        {
            bool wasCalculated = false;
            try
            {

                switch (method)
                {
                    case SectionsCalculateMethods.Length:
                        // Length equals area divided by width; for example area 120 and width 6
                        // give a length of 20. Either input being null records a length-specific
                        // error instead.
                        if (rec.Attributes["WIDTH"].IsDBNull == false && rec.Attributes["AREA"].IsDBNull == false)
                        {
                            // A zero width is turned into DivideByZeroException on purpose,
                            // because double division would silently store infinity.
                            if (rec.Attributes["WIDTH"].ValueDouble == 0) throw new DivideByZeroException();
                            rec.Attributes["LENGTH"].Value = rec.Attributes["AREA"].ValueDouble / rec.Attributes["WIDTH"].ValueDouble;
                            wasCalculated = true;
                        }
                        else
                        {
                            multiExeHandler.AddError(rec.FID, Resources.SmCoSectionCalculateResultLength);
                            wasCalculated = false;
                        }
                        break;
                    case SectionsCalculateMethods.Width:
                        // Width equals area divided by length; for example area 120 and length 20
                        // give 6. A zero length is handled like a zero width above.
                        if (rec.Attributes["LENGTH"].IsDBNull == false && rec.Attributes["AREA"].IsDBNull == false)
                        {
                            if (rec.Attributes["LENGTH"].ValueDouble == 0) throw new DivideByZeroException();
                            rec.Attributes["WIDTH"].Value = rec.Attributes["AREA"].ValueDouble / rec.Attributes["LENGTH"].ValueDouble;
                            wasCalculated = true;
                        }
                        else
                        {
                            multiExeHandler.AddError(rec.FID, Resources.SmCoSectionCalculateResultWidth);
                            wasCalculated = false;
                        }
                        break;
                    case SectionsCalculateMethods.Area:
                        // Area equals length times width and needs no zero check; for example 20
                        // by 6 gives 120.
                        if (rec.Attributes["LENGTH"].Value.Equals(DBNull.Value) == false && rec.Attributes["WIDTH"].Value.Equals(DBNull.Value) == false)
                        {
                            rec.Attributes["AREA"].Value = rec.Attributes["LENGTH"].ValueDouble * rec.Attributes["WIDTH"].ValueDouble;
                            wasCalculated = true;
                        }
                        else
                        {
                            multiExeHandler.AddError(rec.FID, Resources.SmCoSectionCalculateResultArea);
                            wasCalculated = false;
                        }
                        break;
                    default:
                        // Reached when the settings default is not one of the three methods; the
                        // general catch below records the message against the FID.
                        throw new ArgumentException(Resources.DlgCoSectionCalculateTypeNotFound);
                }
            }
            catch (DivideByZeroException)
            {
                // Reports the division error per feature, so a batch continues with the next FID.
                multiExeHandler.AddError(rec.FID, Resources.DlgCoSectionDivideByZero);
                return false;
            }
            catch(Exception ex)
            {
                multiExeHandler.AddError(rec.FID, ex.Message);
                return false;
            }

            return wasCalculated;
        }

        /// <summary>
        /// Finds the first reconstruction link row whose FID_SECTION matches this section and opens
        /// the dialog of the reconstruction it references. Every row of SM_RC_CONDITION_RECONSTR is
        /// loaded and filtered in memory; when no row matches, nothing opens.
        /// </summary>
        private void BtnGoToReconstr(object sender, EventArgs e)
        {
            // get fid of our section
            var fidOfDialogedObject = Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()).FID;


            // load all records from SM_RC_CONDITION_RECONSTR
            FeatureList searchResults = this.Document.Connection.FeatureClasses["SM_RC_CONDITION_RECONSTR"].GetFeatures();

            if (searchResults.Any(featureItem => featureItem.Attributes["FID_SECTION"].ValueLong == fidOfDialogedObject))
            {
                // look for the referenced SM_CO_RECONSTRUCTION
                // get fid of "RECONSTRUCTION_ID"
                long retFidReconstruction = 0;
                // FID_RECONSTRUCTION is read before the match test, so when the loop breaks the
                // variable holds the matching row's value; the Any check above guarantees a match
                // exists.
                foreach (Feature sectionItem in searchResults)
                {
                    retFidReconstruction = sectionItem.Attributes["FID_RECONSTRUCTION"].ValueLong;

                    long existingFid = sectionItem.Attributes["FID_SECTION"].ValueLong;
                    if (fidOfDialogedObject == existingFid)
                    {
                        break;
                    }
                }

                Document.OpenDialog(retFidReconstruction);
            }
        }

        /// <summary>
        /// Adds the polygon and line digitizing buttons only when isMapConnected is true; otherwise
        /// even the base toolbar setup is skipped.
        /// </summary>
        public override void OnInitToolBar(object sender, ToolBarEventArgs e)
        {
            if (this.isMapConnected)
            {
                base.OnInitToolBar(sender, e);

                e.ToolBar.Buttons.Add(digitizePolygon, "CompoundPolygon", Resources.SmCoSectionDialogPlugIn_OnInitToolBar_AbschnittFlächeDigitalisieren);
                // Removing before adding keeps one Click subscription when the toolbar is built
                // more than once.
                digitizePolygon.Click -= DigitizePolygon_Click;
                digitizePolygon.Click += DigitizePolygon_Click;

                e.ToolBar.Buttons.Add(digitizeLine, "LineString", Resources.SmCoSectionDialogPlugIn_OnInitToolBar_AbschnittLinieDigitalisieren);
                digitizeLine.Click -= DigitizeLine_Click;
                digitizeLine.Click += DigitizeLine_Click;
            }
        }

        /// <summary>
        /// Starts a modal digitizing interaction for the section's line geometry table, passing the
        /// current section FID along.
        /// </summary>
        private void DigitizeLine_Click(object sender, EventArgs e)
        {
            // Abort if no map window is present.
            if (!Document.Map.IsConnected(true)) { return; }

            var modal = true;
            var fid = Dialog.Record.Fid();

            // The array order (table name, modal flag, FID) is the order in which
            // InteractionDigitize unpacks it by index.
            var data1 = new object[]
            {
                "SM_CO_SECTION_L",
                modal,
                fid
            };
            Application.Interaction(InteractionDigitize, data1);
        }

        /// <summary>
        /// Same as the line case, but for the section's area geometry table.
        /// </summary>
        private void DigitizePolygon_Click(object sender, EventArgs e)
        {
            // Abort if no map window is present.
            if (!Document.Map.IsConnected(true)) { return; }

            var modal = true;
            var fid = Dialog.Record.Fid();

            var data1 = new object[]
            {
                "SM_CO_SECTION_A",
                modal,
                fid
            };
            Application.Interaction(InteractionDigitize, data1);
        }

        /// <summary>
        /// Runs the digitizing interaction: lets the user digitize features of the given table and
        /// links each new one to the section by writing its FID into FID_SECTION. A zero FID or an
        /// unknown table aborts before digitizing starts.
        /// </summary>
        private void InteractionDigitize(object sender, InteractionEventArgs e)
        {
            var data = e.Data as object[];
            var tableName = data[0].ToString();
            // The casts expect exactly the bool and long placed in the array by the click
            // handlers.
            var modal = (bool)data[1];
            var fid = (long)data[2];

            // Abort if no feature was passed.
            if (fid.Equals(0)) { return; }

            var fc = Document.Connection.FeatureClasses[tableName];

            // Abort if no feature class is found.
            if (fc == null) { return; }

            // The table's feature type is passed as the geometry type, and the prompt text is
            // built from the table's caption.
            var list = Document.Map.DigitizeFeatures(fc, fc.Type, string.Format(Resources.DigitizeFeatures_Digitize, fc.Caption), null, !modal);

            // Nothing was digitized, so the record is only reloaded and the dialog is left as it
            // was.
            if (list.Count == 0)
            {
                Dialog.Record.Refresh();
                return;
            }

            foreach (Feature feature in list)
            {
                // Only features of the requested table are linked; any other features in the
                // returned list are left untouched.
                if (feature.FeatureClass.Equals(fc))
                {
                    var record = feature;
                    record.Attributes["FID_SECTION"].Value = fid;
                    fc.UpdateFeature(ref record);
                }
            }

            // Reactivates the dialog and then refreshes both document and dialog, so the new
            // geometry and linked values become visible.
            Dialog.Activate();
            Document.Refresh();
            Dialog.Refresh();
        }

        /// <summary>
        /// Builds a section name from the street's STREET_NAME and the section's SECTION_NUMBER
        /// joined by a space, for example a street name and number 3 giving the name followed by "
        /// 3". The street is found through the section's FID_STREET. Any failure on the way, such
        /// as a missing feature or attribute, returns an empty string, which UpdateSectionName
        /// treats as nothing to write.
        /// </summary>
        private string GenerateSectionName(long fid)
        {
            try
            {
                // First() throws when no feature is found for the FID; the catch turns that into
                // an empty name.
                var line = this.Document.Connection.FeatureClasses.GetFeatures(new List<long> { fid }, true).First();
                return $"{this.Document.Connection.FeatureClasses.GetFeatures(new List<long> { line.Attributes.Get("FID_STREET").ValueLong }, false).First().Attributes.Get("STREET_NAME").ValueString} {line.Attributes.Get("SECTION_NUMBER").ValueString}";
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Opens the inspection dialog in Insert mode with FID_CO_SECTION prefilled with this
        /// section's FID, and refills the inspection tree when that dialog closes. Failures are
        /// only traced.
        /// </summary>
        private void BtnAddInspection_Click(object sender, EventArgs e)
        {
            try
            {
                var fc = Document.Connection.FeatureClasses.Get("SM_CO_INSPECTION");
                var dialog = Document.Dialogs.Item(fc);
                dialog.Mode =  DialogMode.Insert;
                ((Autodesk.Map.IM.Forms.DialogControls.Control)dialog.Controls.GetSortedList()["FID_CO_SECTION"]).Value = Dialog.Record.Fid().ToString();
                // Disposing the previous holder first keeps at most one pending Closing
                // subscription from this plug-in.
                undoer?.Dispose();
                // The three lambdas attach RefreshTreeviewOnClosing_Event to the new dialog's
                // Closing event and detach it again.
                undoer = new Functions.UnDoer<EventHandler>(toAddFunc => dialog.Closing += toAddFunc, 
                                                () => { return RefreshTreeviewOnClosing_Event; }, 
                                                removeFunc => dialog.Closing -= removeFunc);
                dialog.Show();

                // Refreshes the tree control right after showing the dialog; the new inspection
                // itself is loaded by the Closing handler.
                tvInspections.Refresh();
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the tree once the inspection dialog closes and then drops the subscription so
        /// it does not fire for later closings.
        /// </summary>
        private void RefreshTreeviewOnClosing_Event(object sender, EventArgs e)
        {
            FillTreeViewInspections();
            undoer?.Dispose();
        }

        /// <summary>
        /// Passes override false, so the button only fills a section name that is still null.
        /// </summary>
        private void BtnGenerateSectionName_Click(object sender, EventArgs e)
        {
            UpdateSectionName(Dialog.Record.Fid(), false);
        }

        /// <summary>
        /// Asks first whether existing names may be overwritten, then whether to process all
        /// records in the filter or only the current one. Cancelling the scope dialog stops without
        /// changes, and the confirmation message appears after either scope.
        /// </summary>
        private void MnuItemGenerateSectionName_Click(object sender, MenuItemClickEventArgs e)
        {
            bool overrideExisting = System.Windows.Forms.MessageBox.Show(Resources.SmCoSectionDialogPlugIn_MnuItemGenerateSectionName_Click_SectionNamesOverrideQuestion, Resources.SmCoSectionDialogPlugIn_MnuItemGenerateSectionName_Click_SectionNamesOverride, MessageBoxButtons.YesNo) == DialogResult.Yes;
            MultiExecutionDialog multiExeDlg = new MultiExecutionDialog(Dialog.Record.Count, Resources.SmCoSectionDialogPlugIn_MnuItemGenerateSectionName_Click_GenerateSectionNames);

            MultiExecutionHandler multiExeHandler = new MultiExecutionHandler(true, false);

            var dlgResult = multiExeDlg.ShowDialog();
            if (dlgResult == DialogResult.OK)
            {
                // Each FID is processed on its own and failures are only traced inside
                // UpdateSectionName, so one bad record does not stop the run.
                if (multiExeDlg.AllInFilter)
                {
                    var fids = Dialog.Record.Fids;
                    multiExeHandler.RunProgressBar(Resources.SmCoSectionDialogPlugIn_MnuItemGenerateSectionName_Click_GenerateSectionNames, fids.Length);
                    
                    foreach (var fid in fids)
                    {
                        UpdateSectionName(fid, overrideExisting);
                        multiExeHandler.SetProgressBarValue(Array.IndexOf(fids, fid) + 1);
                    }
                }
                else
                {
                    UpdateSectionName(Dialog.Record.Fid(), overrideExisting);
                }
                System.Windows.Forms.MessageBox.Show(Resources.SmCoSectionDialogPlugIn_MnuItemGenerateSectionName_Click_SectionNamesUpdated);
            }
        }

        /// <summary>
        /// Generates the name for the FID and writes SECTION_NAME only when the name is not empty
        /// and the stored name is null or overrideValue is true. Exceptions, for example a missing
        /// section, are traced and ignored.
        /// </summary>
        private void UpdateSectionName(long fid, bool overrideValue)
        {
            try
            {
                var generatedName = GenerateSectionName(fid);
                var fc = Document.Connection.FeatureClasses["SM_CO_SECTION"];
                var recordToEdit = fc.GetFeature(fid);
                // The non-short-circuit | evaluates both operands; the result is the same as ||,
                // since both are plain booleans.
                if (!string.IsNullOrEmpty(generatedName) && (recordToEdit.Attributes["SECTION_NAME"].IsDBNull | overrideValue))
                {
                    recordToEdit.Attributes["SECTION_NAME"].Value = generatedName;
                    fc.UpdateFeature(ref recordToEdit, false, false, false);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
            }
        }

        /// <summary>
        /// Removes the link between this section and the inspection chosen in the tree, then
        /// rebuilds the tree. Any failure, such as no selected node or no section handler, shows
        /// one message.
        /// </summary>
        private void ContextMenuItemInspection_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                // The node's Tag is expected to be a long array whose first element identifies the
                // inspection; a different Tag makes the cast throw into the catch.
                this.sectionHandler.RemoveInspection(Dialog.Record.Fid(), ((long[])tvInspections.SelectedNode.Tag)[0]);
                FillTreeViewInspections();
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(Resources.ContextMenuItem_Remove_ElementCouldNotBeRemoved);
            }
        }
    }
}
