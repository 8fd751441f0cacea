/*
 * Extends the seepage installation edit dialog with height calculations, equipment and node
 * creation, and record checks. On load it reads the shared wastewater settings once, starts the
 * coordinate and height extensions, and looks up three optional buttons, keeping a flag for each
 * so that later handlers touch only buttons that were found. The menu offers the three
 * calculations, equipment creation and, for the system user only, a complex label refresh. Button
 * and menu calculations both go through CalculationsSeepageInst, which chooses the FIDs, and
 * CalculateResult, which derives one of reference height, bottom elevation or depth from the other
 * two and saves it per feature.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Exception.DbException;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.DialogControls;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Extensions;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Wastewater.Controllers;
using BELDERIX.IM.CH.Wastewater.DialogPlugins;
using BELDERIX.IM.CH.Wastewater.Functions;
using BELDERIX.IM.CH.Wastewater.Properties;
using log4net;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Button = Autodesk.Map.IM.Forms.Button;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;
using Control = Autodesk.Map.IM.Forms.DialogControls.Control;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    /// <summary>
    /// Button fields and their existence flags are filled in Load and read by the mode, click and
    /// menu handlers, so Load has to run before those handlers use the buttons.
    /// </summary>
    public class SeepageInstDialogPlugIn : DialogPlugIn
    {
        /// <summary>
        /// Logger typed to the runtime class; it records missing controls and failed checks, and it
        /// is passed on to the equipment menu and multi-execution helpers.
        /// </summary>
        private readonly ILog logger;

        #region Global variabels ICalculate Button
        /// <summary>
        /// Menu items are created up front and are added and wired in InitMenu.
        /// </summary>
        public MenuItem mnuCalcSeepageInst = new MenuItem();
        public MenuItem mnuItemCalcRefZ = new MenuItem();
        public MenuItem mnuItemCalcDepth = new MenuItem();
        public MenuItem mnuItemCalcBotEle = new MenuItem();

        private Button btnCalcSeepageInst;
        /// <summary>
        /// True only when the button exists and a default calculation method is configured; this
        /// flag guards each later access to btnCalcSeepageInst, which stays null when the control
        /// is absent.
        /// </summary>
        private bool isBtnCalcSiExists = false;
        /// <summary>
        /// Dialog control names that are looked up at load time; each button is optional in the
        /// dialog layout.
        /// </summary>
        private const string btnCalcSeepageInstCtrl = "$WWCALCSEEPAGEINST";
        #endregion
        #region Global variabels Cover Button

        private Button btnCreateCover;
        private bool btnCreateCoverExists = false;
        private const string btnCreateCoverName = "$WWCREATECOVER";

        #endregion
        #region Global variabels OIDNODE Button

        private Button btnCreateOIDNode;
        private bool btnCreateOIDNodeExists = false;
        private const string btnCreateOIDNodeName = "$APICREATEOIDNODE";

        #endregion
        /// <summary>
        /// Supplies the display text for a calculation method by its settings index, used for
        /// button captions and menu titles.
        /// </summary>
        private WasteWaterCalcLists wwSetContr = new WasteWaterCalcLists();
        /// <summary>
        /// Shared settings instance; it is loaded lazily by the first dialog Load that finds it
        /// unloaded.
        /// </summary>
        private readonly WasteWaterSettings wwSettings = WasteWaterSettings.Instance;
        private readonly EquipmentHandler equipmentHandler = new EquipmentHandler();
        /// <summary>
        /// Both extensions are bound to WW_POINT through FID_ATTR and FID; they are initialised in
        /// Load and their labels are reloaded on every record check.
        /// </summary>
        private readonly DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;
        private readonly DialogPlugInHeightExtension dialogPlugInHeightExtension;
        public MenuItem mnuAdminRoot = new MenuItem();
        public MenuItem mnuAdminRefreshComplexLabel = new MenuItem();

        public SeepageInstDialogPlugIn()
        {
            logger = LogManager.GetLogger(GetType());

            dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "WW_POINT", "FID_ATTR", "FID");
            dialogPlugInHeightExtension = new DialogPlugInHeightExtension(this, "WW_POINT", "FID_ATTR", "FID");

            // Handlers are attached once per plug-in instance; the ModeChanged event is handled by
            // the method named ModeChanging.
            Load += SeepageInstDialogPlugIn_Load;
            ModeChanged += SeepageInstDialogPlugIn_ModeChanging;
            InitMenu += SeepageInstDialogPlugIn_InitMenu;
            RecordChecking += SeepageInstDialogPlugIn_RecordChecking;
        }

        /// <summary>
        /// This DialogPlugin is only available if the WW license was found.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            // Takes the product name from the assembly attribute and resolves its title (null if
            // the product manager doesn't know it); the license is then activated for this
            // assembly under the module name.
            Assembly assembly = GetType().Assembly;
            string key = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productName = ProductManager.GetInstance().GetProductByName(key)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productName, Resources.genModulName);
        }

        /// <summary>
        ///  Is executed when DialogForm is shown
        /// </summary>
        private void SeepageInstDialogPlugIn_Load(object sender, EventArgs e)
        {
            // The settings object is shared, so only the first load reads it from the document.
            if (!wwSettings.IsLoadSettings)
            {
                wwSettings.LoadSetting(Document);
            }

            dialogPlugInCoordinatesExtension.InitControls();
            dialogPlugInHeightExtension.InitControls();

            #region Button CalcSEEPAGE

            if (!Dialog.Controls.Contains(btnCalcSeepageInstCtrl))
            {
                isBtnCalcSiExists = false;
            }
            else
            {
                btnCalcSeepageInst = Dialog.Controls.ApiItem(btnCalcSeepageInstCtrl) as Button;
                // The click handler is attached even when the button is disabled below, so the
                // button still works if something enables it later.
                btnCalcSeepageInst.Click += btnCalcManhole_Click;

                // A default of -1 means no calculation is configured: the button stays disabled
                // with a hint text, and the flag stays false so mode changes never re-enable it.
                if (wwSettings.CalcPointsDefault == -1)
                {
                    isBtnCalcSiExists = false;
                    btnCalcSeepageInst.Enabled = false;
                    btnCalcSeepageInst.Text = Resources.DlgPoCalcBtnTextNoSettings;
                }
                else
                {
                    // The caption is the display text of the configured method (for example,
                    // setting 2 gives the same text as the depth menu item); if the lookup returns
                    // null, the default caption is used.
                    btnCalcSeepageInst.Text = wwSetContr.getPointsCalcListTextFromSettings(wwSettings.CalcPointsDefault) ?? Resources.DlgSiCalcBtnCaptionDefault;
                    isBtnCalcSiExists = true;
                }
            }
            #endregion

            #region Create Cover
            if (!Dialog.Controls.Contains(btnCreateCoverName))
            {
                btnCreateCoverExists = false;
            }
            else
            {
                btnCreateCoverExists = true;
                btnCreateCover = Dialog.Controls.ApiItem(btnCreateCoverName) as Button;

                btnCreateCover.Text = Resources.DlgButtonEquipmentCoverTitle;
                btnCreateCover.Click += new EventHandler(btnCreateCover_Click);
            }
            #endregion

            #region Create OIDNode

            if (!Dialog.Controls.Contains(btnCreateOIDNodeName))
            {
                btnCreateOIDNodeExists = false;
            }
            else
            {
                btnCreateOIDNodeExists = true;
                btnCreateOIDNode = Dialog.Controls.ApiItem(btnCreateOIDNodeName) as Button;

                btnCreateOIDNode.Text = Resources.DlgButtonCreateOIDNode;
                btnCreateOIDNode.Click += new EventHandler(btnCreateOIDNode_Click);
            }
            #endregion
        }

        /// <summary>
        ///  Is executed when DialogMode changed
        /// </summary>
        private void SeepageInstDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            // Buttons are active only in normal edit mode and disabled in every other mode; each
            // one is changed only if its flag shows it was found.
            if (Dialog.Mode == DialogMode.NormalEditMode)
            {
                if (isBtnCalcSiExists)
                {
                    btnCalcSeepageInst.Enabled = true;
                }

                if (btnCreateCoverExists)
                {
                    btnCreateCover.Enabled = true;
                }
                if (btnCreateOIDNodeExists)
                {
                    btnCreateOIDNode.Enabled = true;
                }
            }
            else
            {
                if (isBtnCalcSiExists)
                {
                    btnCalcSeepageInst.Enabled = false;
                }

                if (btnCreateCoverExists)
                {
                    btnCreateCover.Enabled = false;
                }
                if (btnCreateOIDNodeExists)
                {
                    btnCreateOIDNode.Enabled = false;
                }
            }
        }
        
        #region Menu register
        private void SeepageInstDialogPlugIn_InitMenu(object sender, MenuEventArgs e)
        {
            e.Menu.MenuItems.Add(mnuCalcSeepageInst, Resources.DlgSiMenuCalcTitle);
            // Indices 0, 2 and 1 are settings list positions; they label the reference height,
            // depth and bottom elevation items in that order.
            mnuCalcSeepageInst.MenuItems.Add(mnuItemCalcRefZ, wwSetContr.getPointsCalcListTextFromSettings(0));
            mnuCalcSeepageInst.MenuItems.Add(mnuItemCalcDepth, wwSetContr.getPointsCalcListTextFromSettings(2));
            mnuCalcSeepageInst.MenuItems.Add(mnuItemCalcBotEle, wwSetContr.getPointsCalcListTextFromSettings(1));

            mnuItemCalcRefZ.Click += new MenuItemClickEventHandler(mnuItemCalcRefZ_Click);
            mnuItemCalcDepth.Click += new MenuItemClickEventHandler(mnuItemCalcDepth_Click);
            mnuItemCalcBotEle.Click += new MenuItemClickEventHandler(mnuItemCalcBotEle_Click);

            // Adds the generic equipment creation submenu, driven by the wastewater equipment
            // list.
            var createEquipmentMenuExtension = CreateEquipmentMenuExtension.Create(
                this,
                logger,
                new WasteWaterEquipmentList());

            e.Menu.MenuItems.Add(createEquipmentMenuExtension.CreateEquipmentMenuItem);

            InitializeAdministrationMenuItems(e);

        }
        private void InitializeAdministrationMenuItems(MenuEventArgs menuEventArgs)
        {
            // The administration submenu is built only for the Topobase system user; other users
            // get no admin entries.
            if (!Application.Connection.IsTopobaseSystemUser)
                return;
            mnuAdminRoot.MenuItems.Add(mnuAdminRefreshComplexLabel, Resources.DlgMenuAdminRefreshComplexLabel);
            menuEventArgs.Menu.MenuItems.Add(mnuAdminRoot, Resources.DlgMenuAdminFunctions);

            mnuAdminRefreshComplexLabel.Click += MenuAdminRefreshComplexLabelClick;
        }
        private void MenuAdminRefreshComplexLabelClick(object sender, MenuItemClickEventArgs menuItemClickEventArgs)
        {
            // The updater writes labels to WW_PO_SI_SEEPAGE_INST_TBL, using the seepage label text
            // builder.
            var complexLabelUpdater = new ComplexLabelHelper(
                "WW_PO_SI_SEEPAGE_INST_TBL", Document.Connection, ComplexLabelHelper.GetSeepageLabelText);

            // Runs over features of WW_PO_SI_SEEPAGE_INST with a progress dialog and calls
            // RefreshComplexLabels once per feature.
            MultiExecutionHelper.Execute(
                Dialog,
                 logger,
                 Resources.ComplexLabelRefreshDialogTitle,
                 Resources.ComplexLabelRefreshProgressbarText,
                 "WW_PO_SI_SEEPAGE_INST",
                 Resources.genModulName,
                (feature, multiExecutionHandler, multiExecutionSettings) =>
                {
                    return RefreshComplexLabels(complexLabelUpdater, feature, multiExecutionHandler);
                });
        }
        private MultiExecutionResult RefreshComplexLabels(
            IComplexLabelUpdater complexLabelUpdater, Feature feature, MultiExecutionHandler multiExecutionHandler)
        {
            // Collects the label FIDs that belong to the feature and updates them; the feature
            // itself is not edited and is passed as both arguments of the result.
            complexLabelUpdater.UpdateLabel(ComplexLabelHelper.GetComplexLabelFids(feature, Document.Connection));
            return new MultiExecutionResult(feature, feature);
        }
        #endregion

        #region DialogPlugInCoordinates De-/Activated
        private void SeepageInstDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            dialogPlugInCoordinatesExtension.ReloadLabel();
            dialogPlugInHeightExtension.ReloadLabel();

            // The checks run only for an available record outside design mode; the label reloads
            // above always run.
            if (Dialog.Record.Available)
            {
                if (Dialog.Mode != DialogMode.DesignMode)
                {
                    try
                    {
                        // hasError chains the checks so that only the first failing rule adds
                        // warnings, and later rules that assume filled values are skipped.
                        bool hasError = false;

                        Control refZControl = Dialog.Controls.Item("REF_Z");
                        Control depthControl = Dialog.Controls.Item("DEPTH");
                        Control bottomElevationControl = Dialog.Controls.Item("BOTTOM_ELEVATION");

                        // All three height controls must be on the dialog; otherwise no height
                        // check runs and only a log entry is written.
                        if (refZControl != null && depthControl != null && bottomElevationControl != null)
                        {
                            // An empty bottom elevation stops the chain at once.
                            if (!hasError && bottomElevationControl.ColumnValue.Equals(System.DBNull.Value))
                            {
                                e.AddWarning(bottomElevationControl, Resources.SeepageInstDialogPluginSeepageIsEmptyWarning);
                                hasError = true;
                            }

                            // With reference height empty, a warning is shown only if depth is
                            // filled, but the remaining checks are skipped either way because they
                            // need a reference height.
                            if (!hasError && refZControl.ColumnValue.Equals(System.DBNull.Value))
                            {
                                if (!depthControl.ColumnValue.Equals(System.DBNull.Value))
                                {
                                    e.AddWarning(refZControl, Resources.SeepageInstDialogPluginHeightCannotBeCalculatedWarning);
                                    hasError = true;
                                }

                                hasError = true;
                            }

                            // Bottom elevation must lie below the reference height; for example,
                            // reference 420.50 with bottom 421.00 marks both controls.
                            if (!hasError && Convert.ToDecimal(bottomElevationControl.ValueNumeric) >= Convert.ToDecimal(refZControl.ValueNumeric))
                            {
                                e.AddWarning(bottomElevationControl, Resources.SeepageInstDialogPluginSeepageIsHigherThanReferenceWarning);
                                e.AddWarning(refZControl, Resources.SeepageInstDialogPluginSeepageIsHigherThanReferenceWarning);
                                hasError = true;
                            }

                            // An empty depth only gives a hint that it can be calculated.
                            if (!hasError && depthControl.ColumnValue.Equals(System.DBNull.Value))
                            {
                                e.AddWarning(depthControl, Resources.SeepageInstDialogPluginDepthCanBeCalculatedWarning);
                                hasError = true;
                            }

                            // Depth must equal reference height minus bottom elevation exactly,
                            // compared as decimals; reference 420.50 and bottom 418.20 accept
                            // depth 2.30, while 2.31 marks all three controls.
                            if (!hasError && Convert.ToDecimal(depthControl.ColumnValue) != Convert.ToDecimal(refZControl.ColumnValue) - Convert.ToDecimal(bottomElevationControl.ColumnValue))
                            {
                                e.AddWarning(depthControl, Resources.SeepageInstDialogPluginValuesDoNotMatchWarning);
                                e.AddWarning(refZControl, Resources.SeepageInstDialogPluginValuesDoNotMatchWarning);
                                e.AddWarning(bottomElevationControl, Resources.SeepageInstDialogPluginValuesDoNotMatchWarning);
                                hasError = true;
                            }
                        }
                        else
                        {
                            // The reported name is the last missing control checked, so REF_Z
                            // takes precedence over BOTTOM_ELEVATION, which takes precedence over
                            // DEPTH.
                            string name = "unknow";
                            if (depthControl == null)
                            {
                                name = "DEPTH";
                            }

                            if (bottomElevationControl == null)
                            {
                                name = "BOTTOM_ELEVATION";
                            }

                            if (refZControl == null)
                            {
                                name = "REF_Z";
                            }

                            logger.WarnFormat(Resources.norlavan00004msg, "Record Checking", name, "WW_PO_SI_SEEPAGE_INST");
                        }

                        // The designation must be unique in the feature class; any conflict is
                        // reported as a warning through the same check event.
                        Control desigControl = Dialog.Controls.Item("DESIGNATION");
                        if (desigControl != null)
                        {
                            UniqueDesignationChecker.CheckIsUniqueDesignationName(desigControl, Dialog.Record.Fid(), e.AddWarning, Dialog.Connection, Dialog.FeatureClass, false);
                        }

                        // Equipment and section tree views are rebuilt for the current FID on
                        // every record check.
                        var fid = Dialog.Record.Fid();
                        EquipmentsTreeviewHelper.InitializeTreeview(Dialog, fid);
                        SectionsTreeviewHelper.InitializeTreeview(Dialog,fid);
                    }
                    catch
                    {
                        // Any exception from the checks or the tree view setup is only logged, and
                        // no warning is shown to the user.
                        logger.ErrorFormat(Resources.norlavan00100msg, "WW_PO_SI_SEEPAGE_INST");
                    }
                }
            }
        }
        #endregion

        #region Functions

        #region Menü item calculation functions

        private void mnuItemCalcRefZ_Click(object sender, MenuItemClickEventArgs e)
        {
            // Menu calls pass singleExecute false, so with several records in the dialog the user
            // chooses between the filter and the current record.
            CalculationsSeepageInst(sender, e, PointsCalculateMethods.TopHeight, false);            
        }

        private void mnuItemCalcDepth_Click(object sender, MenuItemClickEventArgs e)
        {            
            CalculationsSeepageInst(sender, e, PointsCalculateMethods.Depth, false);
        }

        private void mnuItemCalcBotEle_Click(object sender, MenuItemClickEventArgs e)
        {            
            CalculationsSeepageInst(sender, e, PointsCalculateMethods.BottomHeight, false);
        }
        #endregion
        #region Button create cover        
        private void btnCreateCover_Click(object sender, EventArgs e)
        {
            // Creates a Cover equipment for the dialog's record through the shared handler,
            // passing the document name.
            equipmentHandler.CreateEquipment(Dialog, EquipmentCreateType.Cover, true, logger, Document.Name);           
        }
        #endregion
        private void btnCalcManhole_Click(object sender, EventArgs e)
        {                        
            // The button uses the configured default method, cast from its settings value, and
            // always works on the current record only, without a summary message.
            CalculationsSeepageInst(sender, e, (PointsCalculateMethods)wwSettings.CalcPointsDefault, true);
        }
        /// <summary>
        /// Picks the target FIDs, calculates each feature and saves the successful ones; errors are
        /// collected in the handler and shown at the end.
        /// </summary>
        private void CalculationsSeepageInst(object sender, EventArgs e, PointsCalculateMethods method, bool singleExecute)
        {
            var multiExeHandler = new MultiExecutionHandler(true, true);            
            // Without an active document, the error is logged and shown, and nothing is
            // calculated.
            if (Application.Documents.Active == null)
            {
                logger.Error(Resources.norlavan00001msg);
                Application.MessageBox(Resources.norlavan00001msg,
                    Resources.genModulName);
                return;
            }

            if (Dialog.Record.Count < 1)
            {
                return; // don't have much to do
            }

            long[] arrFids;
            if (!singleExecute && Dialog.Record.Count > 1)
            {                
                // The user chooses between all records in the filter or the current record only;
                // cancelling ends without changes.
                var filterDialog = new MultiExecutionDialog(Dialog.Record.Count, Resources.SeepageInstDialogPluginSeepageCalculatingDialogTitle);

                if (filterDialog.ShowDialog() == DialogResult.OK)
                {
                    if (filterDialog.AllInFilter)
                    { arrFids = Dialog.Record.Fids; }
                    else
                    {
                        arrFids = new[] { Dialog.Record.Fid() };
                    }
                }
                else
                {                    
                    return;
                }
            }
            else
            {                
                // A single run suppresses the handler's closing message.
                multiExeHandler.SetNoMessage();
                arrFids = new[] { Dialog.Record.Fid() };
            }
                    
            // Features are always read from WW_PO_SI_SEEPAGE_INST, whatever the dialog's feature
            // class.
            FeatureClass fc = Document.Connection.FeatureClasses["WW_PO_SI_SEEPAGE_INST"];


            try
            {                
                bool showProgressBar = false;
                int cnt = 0;

                // The progress bar is shown only for more than one FID; cnt counts from 1 up to
                // arrFids.Length.
                if (arrFids.Length > 1)
                {                    
                    multiExeHandler.RunProgressBar(Resources.SeepageInstDialogPluginCalculatingManwholeProgressText, arrFids.Length);
                    showProgressBar = true;
                }

                foreach (long fid in arrFids)
                {                    
                    if (showProgressBar)
                    {
                        cnt++;
                        multiExeHandler.SetProgressBarValue(cnt);
                    }                    

                    // A FID with no feature is recorded as an error, and the loop moves on to the
                    // next one.
                    Feature rec = fc.GetFeature(fid);

                    if (rec == null)
                    {
                        multiExeHandler.AddError(fid, Resources.ErrorMessageRecordNotFound);
                        continue;
                    }

                    // Only features whose calculation succeeded are written back; rec is passed by
                    // reference to the calculation.
                    if (CalculateResult(method, ref rec, ref multiExeHandler))
                    {                        
                        fc.UpdateFeature(ref rec);
                    }
                }
                   
            }
            catch (RootJobIsReadOnlyException ero)
            {
                Application.MessageBox(ero.Message,Resources.genModulName,MessageBoxIcon.Error);
                return;
            }
            catch (JobIsReadOnlyException ejo)
            {                
                Application.MessageBox(ejo.Message,Resources.genModulName,MessageBoxIcon.Error);
                return;                
            }
            catch (Exception ex)
            {
                Dialog.ApplicationObject.MessageBox(ex.Message,Resources.genModulName,MessageBoxIcon.Error);
                return;                
            }
            finally
            {
                // Runs on every path after the FID selection, including exceptions, so collected
                // errors are reported and the dialog shows the saved values.
                multiExeHandler.Finish(Application,Resources.genModulName);
                Dialog.Refresh();
                Dialog.Activate();
            }
        }
        private bool CalculateResult(PointsCalculateMethods method, ref Feature rec, ref MultiExecutionHandler multiExeHandler)
        {
            // -1 is the sentinel for no result; a computed value of exactly -1 or zero is also
            // treated as failure, and the record is then not saved.
            double calVal = -1.0;
            bool bSuccess = false;
            
            try
            {
                switch (method)
                {
                    // Bottom elevation is derived from REF_Z and DEPTH.
                    case PointsCalculateMethods.BottomHeight:
                        ICalculateBottomValue calcSeepageBottomValue = new HeightCalculations();
                        calVal = calcSeepageBottomValue.Calculate(rec.Attributes["REF_Z"].ValueDouble, rec.Attributes["DEPTH"].ValueDouble);

                        if ((calVal != -1.0) && !calVal.EqualsZero())
                        {
                            rec.Attributes["BOTTOM_ELEVATION"].Value = calVal;
                            bSuccess = true;
                        }
                        break;
                    // Reference height (REF_Z) is derived from BOTTOM_ELEVATION and DEPTH.
                    case PointsCalculateMethods.TopHeight:
                        ICalculateTopValue calcTopValue = new HeightCalculations();
                        calVal = calcTopValue.Calculate(rec.Attributes["BOTTOM_ELEVATION"].ValueDouble, rec.Attributes["DEPTH"].ValueDouble);

                        if ((calVal != -1.0) && !calVal.EqualsZero())
                        {
                            rec.Attributes["REF_Z"].Value = calVal;
                            bSuccess = true;
                        }
                        break;
                    // Depth is derived from REF_Z and BOTTOM_ELEVATION.
                    case PointsCalculateMethods.Depth:
                        ICalculateDepth calcDepth = new HeightCalculations();
                        calVal = calcDepth.Calculate(rec.Attributes["REF_Z"].ValueDouble, rec.Attributes["BOTTOM_ELEVATION"].ValueDouble);

                        if ((calVal != -1.0) && !calVal.EqualsZero())
                        {
                            rec.Attributes["DEPTH"].Value = calVal;
                            bSuccess = true;
                        }
                        break;
                    // A method value outside these three cases, such as an unexpected settings
                    // value, throws; the exception is caught below and recorded against the FID.
                    default:
                        bSuccess = false;
                        throw new ArgumentException(Resources.SeepageInstDialogPluginPointsCalculateMethodsInvalidException);                        
                }
            }
            catch (DivideByZeroException)
            {               
                multiExeHandler.AddError(rec.FID, Resources.ErrorMessageDivideByZeroException);
                return false;
            }
            catch (Exception ex)
            {                
                multiExeHandler.AddError(rec.FID, ex.Message);
                return false;
            }

            return bSuccess;
        }

        #endregion

        #region Create OIDNode        
        /// <summary>
        /// Uses all FIDs when several records are loaded and the current one otherwise, without the
        /// scope dialog used for calculations; singlerec tells the helper which case applies.
        /// </summary>
        private void btnCreateOIDNode_Click(object sender, EventArgs e)
        {
            long[] arrFids;
            bool singlerec = false;
            if (Dialog.Record.Count < 1)
            {
                return; // don't have much to do
            }

            if (Dialog.Record.Count > 1)
            {
                arrFids = Dialog.Record.Fids;
                singlerec = false;
            }
            else
            {
                arrFids = new[] { Dialog.Record.Fid() };
                singlerec = true;
            }

            CreateOIDNodeHelper createOIDNodeHelper = new CreateOIDNodeHelper(Document);
            createOIDNodeHelper.CreateAndUpdateFeature(arrFids, singlerec, Dialog.FeatureClass);
                
            // reload Table
            Dialog.Refresh(); 
        }
        #endregion
    }
}
