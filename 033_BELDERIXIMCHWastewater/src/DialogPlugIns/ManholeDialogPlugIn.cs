/*
 * Drives the manhole dialog. On Load it finds optional buttons by their API control name, sets
 * their captions and wires their clicks. On each mode change it enables those buttons in View mode
 * and disables them in every other mode. It also adds calculation, equipment and administration
 * menu entries, and warns about inconsistent height values when a record is checked. A calculation
 * click goes to CalculationsManhole, which runs CalculateResult once per feature through
 * MultiExecutionHelper. The Exists flags set in Load are the only state ModeChanging reads, so a
 * button that Load did not find or enable is never touched afterwards.
 */
using System;
using System.Linq;
using System.Reflection;
using log4net;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.DialogControls;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Forms.Report;
using Autodesk.Map.IM.Services;
using Autodesk.Map.IM.Utilities;
using Autodesk.Map.IM.Utilities.Extensions;
using BELDERIX.API.Core.Extensions;
using BELDERIX.API.Core.Messages;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Wastewater.Controllers;
using BELDERIX.IM.CH.Wastewater.DialogPlugins;
using BELDERIX.IM.CH.Wastewater.Functions;
using BELDERIX.IM.CH.Wastewater.Properties;
using Control = Autodesk.Map.IM.Forms.DialogControls.Control;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    /// <summary>
    /// Dialogplugin class for manhole
    /// </summary>
    public class ManholeDialogPlugIn : DialogPlugIn
    {
        #region Fields
        /// <summary>
        /// Created in the constructor for the runtime type. It is passed to every helper that
        /// reports progress or errors.
        /// </summary>
        private ILog logger;
        /// <summary>
        /// Set to true in the constructor only when the running product is MapConnect.
        /// </summary>
        private readonly bool isMapConnect = false;

        // Button Calc Manhole
        private Button btnCalcManhole;
        /// <summary>
        /// True only when the button exists and calculation settings are present. ModeChanging
        /// toggles the button only while this flag is set.
        /// </summary>
        private bool btnCalcManholeExists;
        /// <summary>
        /// Looked up in Dialog.Controls on Load. If the dialog has no control with this name, the
        /// button field stays null and its flag stays false.
        /// </summary>
        private const string btnCalcManholeName = "$WWCALCMANHOLE";

        // Button Show Sections In
        private Button btnShowSectionsIn;
        private bool btnShowSectionsInExists;
        private const string btnShowSectionsInName = "$WWSHOWSECTIONSIN";

        // Button Show Sections Out
        private Button btnShowSectionsOut;
        private bool btnShowSectionsOutExists;
        private const string btnShowSectionsOutName = "$WWSHOWSECTIONSOUT";

        // Button Create Cover
        private Button btnCreateCover;
        private bool btnCreateCoverExists;
        private const string btnCreateCoverName = "$WWCREATECOVER";

        //Button Create OID Node
        private Button btnCreateOIDNode;
        private bool btnCreateOIDNodeExists;
        private const string btnCreateOIDNodeName = "$APICREATEOIDNODE";

        //Show Related Sections
        private readonly ShowRelatedSections showRelatedSections;

        /// <summary>
        /// Parent entry for the three calculation items. They are attached to it in
        /// ManholeDialogPlugIn_InitMenu.
        /// </summary>
        public MenuItem mnuCalcManhole = new MenuItem();
        public MenuItem mnuItemCalcRefZ = new MenuItem();     // Cases Blatt Methodek Calc Manhole RefZ
        public MenuItem mnuItemCalcDepth = new MenuItem();    // Cases Blatt Methodek Calc Manhole Depth
        public MenuItem mnuItemCalcBotEle = new MenuItem();   // Cases Blatt Methodek Calc Manhole Bottom_Elevation

        /// <summary>
        /// Added to the dialog menu only for Topobase system users.
        /// InitializeAdministrationMenuItems decides this.
        /// </summary>
        public MenuItem mnuAdminRoot = new MenuItem();
        public MenuItem mnuAdminRefreshComplexLabel = new MenuItem();

        /// <summary>
        /// Turns a calculation index from the settings into the caption text used for the button
        /// and the menu items.
        /// </summary>
        private readonly WasteWaterCalcLists wwSetContr = new WasteWaterCalcLists();
        /// <summary>
        /// Shared settings singleton. Load fills it only while IsLoadSettings is still false.
        /// </summary>
        private readonly WasteWaterSettings wwSettings = WasteWaterSettings.Instance;
        /// <summary>
        /// Built with the WW_POINT table and the FID_ATTR and FID columns. Load calls InitControls
        /// on it, and every record check calls ReloadLabel.
        /// </summary>
        private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;
        private readonly EquipmentHandler equipmentHandler = new EquipmentHandler();
        #endregion

        #region Constructor

        /// <summary>
        /// Public constructor with eventhandler definitions
        /// </summary>
        public ManholeDialogPlugIn()
        {
            showRelatedSections = new ShowRelatedSections();
            logger = LogManager.GetLogger(GetType());
            // Created before the events are subscribed, because both Load and RecordChecking use
            // it.
            dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "WW_POINT", "FID_ATTR", "FID");

            Load += ManholeDialogPlugIn_Load;
            ModeChanged += ManholeDialogPlugIn_ModeChanging;
            InitMenu += ManholeDialogPlugIn_InitMenu;
            RecordChecking += ManholeDialogPlugIn_RecordChecking;

            if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.MapConnect)
            {
                this.isMapConnect = true;
            }
        }
        #endregion
        /// <summary>
        /// Reads the product name from the assembly's AssemblyProductAttribute and looks up its
        /// title, which is null if the product is unknown. It then asks the license manager to
        /// activate the module under that title and returns the result.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly assembly = GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Properties.Resources.genModulName);
        }
        #region Eventhandler

        private void ManholeDialogPlugIn_Load(object sender, EventArgs e)
        {
            // Loads the settings only once for all dialogs that share the singleton.
            // CalcPointsDefault, read below, depends on them.
            if (!wwSettings.IsLoadSettings)
            {
                wwSettings.LoadSetting(Document);
            }

            dialogPlugInCoordinatesExtension.InitControls();

            // Each of the five buttons follows the same pattern. If it is missing, its flag is set
            // to false. If it is found, it is fetched, given a caption and wired to its click
            // handler.
            if (!Dialog.Controls.Contains(btnCalcManholeName))
            {
                btnCalcManholeExists = false;
            }
            else
            {
                btnCalcManhole = Dialog.Controls.ApiItem(btnCalcManholeName) as Button;
                btnCalcManhole.Click += BtnCalcManhole_Click;

                #region Settings Calc Points
                // A CalcPointsDefault of -1 means no calculation settings exist. The button stays
                // disabled and its flag is left false, so ModeChanged will not enable it again in
                // View mode.
                if (wwSettings.CalcPointsDefault == -1)
                {
                    btnCalcManholeExists = false;
                    btnCalcManhole.Enabled = false;
                    btnCalcManhole.Text = Properties.Resources.DlgPoCalcBtnTextNoSettings;
                }
                else
                {
                    // Falls back to the default caption when the settings index maps to no list
                    // text.
                    btnCalcManhole.Text = wwSetContr.GetManholeCalcListTextFromSettings(wwSettings.CalcPointsDefault)
                                              ?? Properties.Resources.DlgMaCalcBtnCaptionDefault;
                    btnCalcManholeExists = true;
                }
                #endregion
            }

            // Found buttons are never disabled here, so they stay usable until the first mode
            // change.
            if (!Dialog.Controls.Contains(btnShowSectionsInName))
            {
                btnShowSectionsInExists = false;
            }
            else
            {
                btnShowSectionsInExists = true;
                btnShowSectionsIn = Dialog.Controls.ApiItem(btnShowSectionsInName) as Button;
                btnShowSectionsIn.Text = Properties.Resources.DlgPoSecInBtnCaption;
                btnShowSectionsIn.Click += btnShowSectionsIn_Click;
            }

            if (!Dialog.Controls.Contains(btnShowSectionsOutName))
            {
                btnShowSectionsOutExists = false;
            }
            else
            {
                btnShowSectionsOutExists = true;
                btnShowSectionsOut = Dialog.Controls.ApiItem(btnShowSectionsOutName) as Button;
                btnShowSectionsOut.Text = Properties.Resources.DlgPoSecOutBtnCaption;
                btnShowSectionsOut.Click += btnShowSectionsOut_Click;
            }

            if (!Dialog.Controls.Contains(btnCreateCoverName))
            {
                btnCreateCoverExists = false;
            }
            else
            {
                btnCreateCoverExists = true;
                btnCreateCover = Dialog.Controls.ApiItem(btnCreateCoverName) as Button;
                btnCreateCover.Text = Properties.Resources.DlgButtonEquipmentCoverTitle;
                btnCreateCover.Click += btnCreateCover_Click;
            }

            if (!Dialog.Controls.Contains(btnCreateOIDNodeName))
            {
                btnCreateOIDNodeExists = false;
            }
            else
            {
                btnCreateOIDNodeExists = true;
                btnCreateOIDNode = Dialog.Controls.ApiItem(btnCreateOIDNodeName) as Button;
                btnCreateOIDNode.Text = Properties.Resources.DlgButtonCreateOIDNode;
                btnCreateOIDNode.Click += btnCreateOIDNode_Click;
            }
        }

        /// <summary>
        /// Any mode other than View, for example edit or search, disables the buttons. This keeps
        /// calculations and creation off while a record is being changed.
        /// </summary>
        private void ManholeDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            if (Dialog.Mode == DialogMode.View)
            {
                if (btnCalcManholeExists)
                {
                    btnCalcManhole.Enabled = true;
                }
                if (btnShowSectionsInExists)
                {
                    btnShowSectionsIn.Enabled = true;
                }
                if (btnShowSectionsOutExists)
                {
                    btnShowSectionsOut.Enabled = true;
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
                if (btnCalcManholeExists)
                {
                    btnCalcManhole.Enabled = false;
                }
                if (btnShowSectionsInExists)
                {
                    btnShowSectionsIn.Enabled = false;
                }
                if (btnShowSectionsOutExists)
                {
                    btnShowSectionsOut.Enabled = false;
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

        /// <summary>
        /// The three items are added in the order REF_Z, DEPTH, BOTTOM_ELEVATION, but their caption
        /// indexes are 0, 2 and 1. So index 2 is the depth text and index 1 is the bottom elevation
        /// text.
        /// </summary>
        private void ManholeDialogPlugIn_InitMenu(object sender, MenuEventArgs e)
        {
            e.Menu.MenuItems.Add(mnuCalcManhole, Properties.Resources.DlgMaMenuCalcTitle);
            mnuCalcManhole.MenuItems.Add(mnuItemCalcRefZ, wwSetContr.GetManholeCalcListTextFromSettings(0));
            mnuCalcManhole.MenuItems.Add(mnuItemCalcDepth, wwSetContr.GetManholeCalcListTextFromSettings(2));
            mnuCalcManhole.MenuItems.Add(mnuItemCalcBotEle, wwSetContr.GetManholeCalcListTextFromSettings(1));
            mnuItemCalcRefZ.Click += MnuItemCalcRefZ_Click;
            mnuItemCalcDepth.Click += MnuItemCalcDepth_Click;
            mnuItemCalcBotEle.Click += MnuItemCalcBotEle_Click;

            // Adds the equipment creation entry, built from the wastewater equipment list.
            CreateEquipmentMenuExtension menuExtension = CreateEquipmentMenuExtension.Create(this, logger, new WasteWaterEquipmentList());
            e.Menu.MenuItems.Add(menuExtension.CreateEquipmentMenuItem);

            InitializeAdministrationMenuItems(e);
        }

        /// <summary>
        /// Returns at once for users who are not Topobase system users, so they never see the
        /// administration menu.
        /// </summary>
        private void InitializeAdministrationMenuItems(MenuEventArgs menuEventArgs)
        {
            if (!Application.Connection.IsTopobaseSystemUser)
                return;

            this.mnuAdminRoot.MenuItems.Add(this.mnuAdminRefreshComplexLabel, Properties.Resources.DlgMenuAdminRefreshComplexLabel);

            menuEventArgs.Menu.MenuItems.Add(this.mnuAdminRoot, Properties.Resources.DlgMenuAdminFunctions);

            this.mnuAdminRefreshComplexLabel.Click += this.MenuAdminRefreshComplexLabelClick;
        }

        /// <summary>
        /// Builds a label updater for WW_PO_MA_MANHOLE_TBL with the manhole label text function. It
        /// then runs RefreshComplexLabels over the WW_PO_MA_MANHOLE features chosen through
        /// MultiExecutionHelper, with a progress dialog.
        /// </summary>
        private void MenuAdminRefreshComplexLabelClick(object sender, MenuItemClickEventArgs menuItemClickEventArgs)
        {
            var complexLabelUpdater = new ComplexLabelHelper("WW_PO_MA_MANHOLE_TBL", this.Document.Connection, ComplexLabelHelper.GetManholeLabelText);
            MultiExecutionHelper.Execute(this.Dialog, logger,
                Properties.Resources.ComplexLabelRefreshDialogTitle, Properties.Resources.ComplexLabelRefreshProgressbarText,
                "WW_PO_MA_MANHOLE", Properties.Resources.genModulName, (feature, multiExecutionHandler, multiExecutionSettings) => RefreshComplexLabels(complexLabelUpdater, feature, multiExecutionHandler));
        }

        /// <summary>
        /// Updates the complex labels found for the feature. It returns the same feature as both
        /// the old and the new value, because the feature itself is not changed.
        /// </summary>
        private MultiExecutionResult RefreshComplexLabels(IComplexLabelUpdater complexLabelUpdater, Feature feature, MultiExecutionHandler multiExecutionHandler)
        {
            complexLabelUpdater.UpdateLabel(ComplexLabelHelper.GetComplexLabelFids(feature, Document.Connection));
            return new MultiExecutionResult(feature, feature);
        }

        /// <summary>
        /// Reloads the coordinate label first, even when no record is available. The height checks
        /// form a chain. The canCheckProperties flag really means "stop checking", so at most one
        /// group of warnings is raised per check. Example: BOTTOM_ELEVATION 400, REF_Z 402.5 and
        /// DEPTH 2.4. The bottom is below REF_Z and DEPTH is set, so the last test finds that 2.4
        /// does not equal 2.5 and warns on all three fields.
        /// </summary>
        private void ManholeDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            dialogPlugInCoordinatesExtension.ReloadLabel();

            if (Dialog.Record.Available && (Dialog.Mode != DialogMode.Search))
            {
                try
                {
                    bool canCheckProperties = false;

                    // Check if Properties fild with REF_Z, DEPTH and BOTTOM_ELEVATION has values and is consistend
                    Control controlRefZ = Dialog.Controls.Item("REF_Z");
                    Control controlDepth = Dialog.Controls.Item("DEPTH");
                    Control controlBottomEle = Dialog.Controls.Item("BOTTOM_ELEVATION");

                    if (controlRefZ != null && controlDepth != null && controlBottomEle != null)
                    {
                        // An empty bottom elevation warns and ends the chain, because every later
                        // comparison needs it.
                        if (!canCheckProperties && controlBottomEle.ColumnValue.Equals(DBNull.Value))
                        {
                            e.AddWarning(controlBottomEle, Resources.WarningBottomElevationShouldNotBeEmpty);
                            canCheckProperties = true;
                        }
                        // An empty REF_Z ends the chain in either case. It warns only when DEPTH
                        // is set, because only then can REF_Z be calculated.
                        if (!canCheckProperties && controlRefZ.ColumnValue.Equals(DBNull.Value))
                        {
                            if (!controlDepth.ColumnValue.Equals(DBNull.Value))
                            {
                                e.AddWarning(controlRefZ, Properties.Resources.WarningRefzCanBeCalculated);
                                canCheckProperties = true;
                            }
                            canCheckProperties = true;
                        }
                        // Equal values count as an error as well, because the bottom must lie
                        // strictly below REF_Z.
                        if (!canCheckProperties && Convert.ToDecimal(controlBottomEle.ValueNumeric) >= Convert.ToDecimal(controlRefZ.ValueNumeric))
                        {
                            e.AddWarning(controlBottomEle, Resources.WarningBottomElevationShouldNotExceedRefZ);
                            e.AddWarning(controlRefZ, Resources.WarningBottomElevationShouldNotExceedRefZ);
                            canCheckProperties = true;
                        }
                        if (!canCheckProperties && controlDepth.ColumnValue.Equals(DBNull.Value))
                        {
                            e.AddWarning(controlDepth, Resources.WarningDephtCanBeCalculated);
                            canCheckProperties = true;
                        }
                        // An exact decimal comparison with no tolerance. A depth that differs from
                        // REF_Z minus BOTTOM_ELEVATION only in the last decimal place still warns.
                        if (!canCheckProperties && Convert.ToDecimal(controlDepth.ColumnValue) != (Convert.ToDecimal(controlRefZ.ColumnValue) - Convert.ToDecimal(controlBottomEle.ColumnValue)))
                        {
                            e.AddWarning(controlDepth, Resources.WarningValuesDoNotMatch);
                            e.AddWarning(controlRefZ, Resources.WarningValuesDoNotMatch);
                            e.AddWarning(controlBottomEle, Resources.WarningValuesDoNotMatch);
                            canCheckProperties = true;
                        }
                    }
                    else
                    {
                        // When several controls are missing, the later assignments overwrite the
                        // earlier ones. The field that is logged is REF_Z first, then
                        // BOTTOM_ELEVATION, then DEPTH.
                        string warnFieldName = "unknow";
                        if (controlDepth == null)
                        {
                            warnFieldName = "DEPTH";
                        }
                        if (controlBottomEle == null)
                        {
                            warnFieldName = "BOTTOM_ELEVATION";
                        }
                        if (controlRefZ == null)
                        {
                            warnFieldName = "REF_Z";
                        }
                        logger.WarnFormat(Resources.norlavan00004msg, "Record Checking", warnFieldName, "WW_MA_MANHOLE");
                    }

                    Control designationControl = Dialog.Controls.Item("DESIGNATION");
                    if (designationControl != null)
                    {
                        // Checks that the designation is unique within the feature class, leaving
                        // out the current record by its FID. Any clash is reported through
                        // e.AddWarning.
                        UniqueDesignationChecker.CheckIsUniqueDesignationName(designationControl, Dialog.Record.Fid(), e.AddWarning, Dialog.Connection, Dialog.FeatureClass, false);
                    }

                    //reload tree views
                    long selectedFID = Dialog.Record.Fid();
                    // Rebuilds the equipment, section and maintenance trees for the record being
                    // checked, so they follow record navigation.
                    EquipmentsTreeviewHelper.InitializeTreeview(Dialog, selectedFID);
                    SectionsTreeviewHelper.InitializeTreeview(Dialog, selectedFID);
                    MaintenaceTreeviewHelper.InitializeTreeview(Dialog, selectedFID, false);

                }
                catch
                {
                    // Any exception in the checks is logged and swallowed. Record checking goes
                    // on, but the later steps, such as the tree reload, are skipped.
                    logger.ErrorFormat(Resources.norlavan00100msg, "WW_MA_MANHOLE");
                }
            }
        }

        /// <summary>
        /// The menu items run over several features (singleExecute false). The button runs on the
        /// current record only.
        /// </summary>
        private void MnuItemCalcRefZ_Click(object sender, MenuItemClickEventArgs e)
        {
            CalculationsManhole(sender, e, PointsCalculateMethods.TopHeight, singleExecute: false);
        }

        private void MnuItemCalcDepth_Click(object sender, MenuItemClickEventArgs e)
        {
            CalculationsManhole(sender, e, PointsCalculateMethods.Depth, singleExecute: false);
        }

        private void MnuItemCalcBotEle_Click(object sender, MenuItemClickEventArgs e)
        {
            CalculationsManhole(sender, e, PointsCalculateMethods.BottomHeight, singleExecute: false);
        }

        /// <summary>
        /// Creates a cover equipment for the current dialog, with the document name passed along.
        /// </summary>
        private void btnCreateCover_Click(object sender, EventArgs e)
        {
            equipmentHandler.CreateEquipment(Dialog, EquipmentCreateType.Cover, true, logger, Document.Name);
        }

        /// <summary>
        /// Casts the stored default index straight to the enum. An index that has no enum member
        /// ends in the default branch of CalculateResult and is reported as an error.
        /// </summary>
        private void BtnCalcManhole_Click(object sender, EventArgs e)
        {
            CalculationsManhole(sender, e, (PointsCalculateMethods)wwSettings.CalcPointsDefault, singleExecute: true);
        }

        /// <summary>
        /// Lists the sections flowing into this manhole. The Out button uses
        /// SelectRelatedSections.Out for the outgoing ones.
        /// </summary>
        private void btnShowSectionsIn_Click(object sender, EventArgs e)
        {
            showRelatedSections.showSections(sender, e, SelectRelatedSections.In, Dialog);
        }

        private void btnShowSectionsOut_Click(object sender, EventArgs e)
        {
            showRelatedSections.showSections(sender, e, SelectRelatedSections.Out, Dialog);
        }
        #endregion Eventhandler

        /// <summary>
        /// Manhole-calculation-method
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">object</param>
        /// <param name="method">Enum as method</param>
        private void CalculationsManhole(object sender, EventArgs e, PointsCalculateMethods method, bool singleExecute)
        {
            // Fetched once, outside the per-feature lambda. Every feature calculated in the run is
            // written back through this class.
            FeatureClass featureClass = Document.Connection.FeatureClasses["WW_PO_MA_MANHOLE"];
            MultiExecutionHelper.Execute(new MultiExecutionSettings(
                Dialog,
                logger,
                Properties.Resources.ManholeDialogTitle,
                Properties.Resources.ProgressTextCalculatingManhole,
                "WW_PO_MA_MANHOLE",
                Resources.genModulName,
                (feature, multiExecutionHandler, multiExecutionSettings) =>
                {
                    // Passed by ref so that CalculateResult can replace the feature. The feature
                    // is written only when the calculation reports success. The result pairs the
                    // original feature with the changed one.
                    Feature changedFeature = feature;
                    if (CalculateResult(method, ref changedFeature, ref multiExecutionHandler))
                    {
                        featureClass.UpdateFeature(ref changedFeature);
                    }
                    return new MultiExecutionResult(feature, changedFeature);
                })
            {
                // When true, MultiExecutionHelper handles only the dialog's current record, as
                // requested by the button.
                ExecuteCurrentRecordOnly = singleExecute
            });
        }

        /// <summary>
        /// Each method uses a different interface of HeightCalculations. It reads two attributes,
        /// writes the third and returns whether anything was written. Any failure is added to the
        /// handler under the feature's FID and returns false, so that feature is not updated.
        /// </summary>
        private bool CalculateResult(PointsCalculateMethods method, ref Feature rec, ref MultiExecutionHandler multiExeHandler)
        {
            double dblResult = -1; //Is used to flag error when calculating (see "return -1" in HeightCalculation.cs calculation methods)
            bool canWrite = false;
            try
            {
                switch (method)
                {
                    case PointsCalculateMethods.BottomHeight:
                        ICalculateBottomValue bottomCalculator = new HeightCalculations();
                        dblResult = bottomCalculator.Calculate(rec.Attributes["REF_Z"].ValueDouble, rec.Attributes["DEPTH"].ValueDouble);
                        // A result of -1 or zero is never stored. A genuine zero result is
                        // therefore treated the same as a failure.
                        if (dblResult != -1 && !dblResult.EqualsZero())
                        {
                            rec.Attributes["BOTTOM_ELEVATION"].Value = dblResult;
                            canWrite = true;
                        }
                        break;

                    case PointsCalculateMethods.TopHeight:
                        ICalculateTopValue topCalculator = new HeightCalculations();
                        dblResult = topCalculator.Calculate(rec.Attributes["BOTTOM_ELEVATION"].ValueDouble, rec.Attributes["DEPTH"].ValueDouble);
                        if (dblResult != -1 && !dblResult.EqualsZero())
                        {
                            rec.Attributes["REF_Z"].Value = dblResult;
                            canWrite = true;
                        }
                        break;

                    case PointsCalculateMethods.Depth:
                        ICalculateDepth depthCalculator = new HeightCalculations();
                        dblResult = depthCalculator.Calculate(rec.Attributes["REF_Z"].ValueDouble, rec.Attributes["BOTTOM_ELEVATION"].ValueDouble);
                        if (dblResult != -1 && !dblResult.EqualsZero())
                        {
                            rec.Attributes["DEPTH"].Value = dblResult;
                            canWrite = true;
                        }

                        break;

                    // An enum value outside the three cases throws. The catch below reports it as
                    // an error for this FID.
                    default:
                        canWrite = false;
                        throw new ArgumentException(Resources.ExceptionMessageInvalidPointsCalculateMethods);
                }
            }
            catch (DivideByZeroException)
            {
                // Division by zero gets its own message instead of the raw exception text.
                multiExeHandler.AddError(rec.FID, Resources.ErrorMessageDivideByZeroException);
                return false;
            }
            catch (Exception exception)
            {
                multiExeHandler.AddError(rec.FID, exception.Message);
                return false;
            }

            return canWrite;
        }

        private void btnCreateOIDNode_Click(object sender, EventArgs e)
        {
            // Does nothing when no record is loaded.
            if (Dialog.Record.Count < 1)
            {
                return;
            }
            long[] fids;
            bool showNonModalDialog = false;
            if (Dialog.Record.Count > 1)
            {
                // Several records are handled together with the modal flow. A single record gets
                // the non-modal dialog.
                fids = Dialog.Record.Fids;
                showNonModalDialog = false;
            }
            else
            {
                fids = new long[1] { Dialog.Record.Fid() };
                showNonModalDialog = true;
            }

            var createOIDNodeHelper = new CreateOIDNodeHelper(Document);
            createOIDNodeHelper.CreateAndUpdateFeature(fids, showNonModalDialog, Dialog.FeatureClass);
            // Refreshes the dialog so that any updated features are shown.
            Dialog.Refresh();
        }
    }
}
