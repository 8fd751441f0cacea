/*
 * Adds length, width and area handling to a patch dialog. On load it finds three optional API
 * controls by name: a calculate button, a copy-area button and an area label. It wires them up,
 * and each control field stays null when its control is not on the form. On record checking it
 * shows the summed AREA of the SM_PA_PATCH_A polygons linked to the current patch through
 * FID_PA_PATCH, and it warns about missing PATCH_LENGTH, PATCH_WIDTH or PATCH_AREA values. The
 * default button and the "calculate" menu derive one of those three values from the other two
 * through Calculate. The menu path first asks whether to process the current record or every
 * record in the filter. All dialogs share the StreetmanagementSettings singleton, which is loaded
 * on the first Load; in MapConnect a toolbar button also starts digitizing a linked polygon.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.DialogControls;
using Autodesk.Map.IM.Forms.Events;
using log4net;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Streetmanagement.Controllers;
using BELDERIX.IM.CH.Streetmanagement.Functions;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using System;
using System.Drawing;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.CH.Streetmanagement.DialogPlugins
{
    public class SmPaPatchDialogPlugIn : DialogPlugIn, IApiDialog
    {
        #region Variables

        /// <summary>
        /// Supplies the captions for the calculation methods; InitMenu uses indexes 0, 1 and 2 for
        /// the length, width and area items.
        /// </summary>
        private readonly SmCalcLists smCalcList = new SmCalcLists();
        /// <summary>
        /// Only added to the toolbar when isMapConnect is true, in OnInitToolBar.
        /// </summary>
        private readonly ToolBarButton digiPolygonButton = new ToolBarButton();
        /// <summary>
        /// Parent menu for the three calculation items; all four are added to the dialog menu in
        /// InitMenu.
        /// </summary>
        public MenuItem mnuCalc = new MenuItem();
        public MenuItem mnuItemCalcLength = new MenuItem();
        public MenuItem mnuItemCalcWidth = new MenuItem();
        public MenuItem mnuItemCalcArea = new MenuItem();

        /// <summary>
        /// Stays null until Load runs; CalculateMultiPatches uses it when no document is active.
        /// </summary>
        private ILog logger;

        //Internal
        private readonly StreetmanagementSettings smSettings = StreetmanagementSettings.Instance;
        /// <summary>
        /// Set once in the constructor and read only by OnInitToolBar.
        /// </summary>
        private bool isMapConnect;

        //Konstanten        
        private const string digiPolygonIconName = "Polygon";

        /// <summary>
        /// The control fields below are only assigned when CheckIsControlOnForm finds the matching
        /// API name, so they stay null otherwise.
        /// </summary>
        Button btnCalculate;
        private const string btnCalculateName = "$APIBTNCALCULATE";
        Button btnCopyArea;
        private const string btnCopyAreaName = "$APIBTNCOPYAREA";
        Label lblArea;
        private const string lblAreaName = "$APILBLAREA";

        #endregion Variables

        #region Constructor

        public SmPaPatchDialogPlugIn()
        {
            // Handlers are attached in the constructor so they are in place before the dialog
            // raises Load, RecordChecking or InitMenu.
            Load += SmPaPatchDialogPlugIn_Load;
            RecordChecking += SmPaPatchDialogPlugIn_RecordChecking;
            InitMenu += SmPaPatchDialogPlugIn_InitMenu;
            if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.MapConnect)
            {
                isMapConnect = true;
            }
        }

        #endregion Constructor

        /// <summary>
        /// Looks up the product title from this assembly's AssemblyProductAttribute, then asks the
        /// license manager to activate it for this module; the title is null when ProductManager
        /// does not know the product.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var product = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productName = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(product)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productName, Resources.genModulName, false, false);
        }

        private void SmPaPatchDialogPlugIn_Load(object sender, EventArgs e)
        {
            try
            {
                logger = LogManager.GetLogger(GetType());
                // The singleton is loaded from the document only once; later dialogs reuse the
                // settings already loaded.
                if (!smSettings.IsLoadSettings)
                {
                    smSettings.LoadSettings(Document);
                }

                #region btnCalculate

                if (this.CheckIsControlOnForm(btnCalculateName))
                {
                    btnCalculate = Dialog.Controls.ApiItem(btnCalculateName) as Button;
                    btnCalculate.Click += BtnCalculate_Click;
                    // A default of -1 means no default calculation method is configured, so the
                    // button is disabled and its caption says so. Otherwise the caption comes from
                    // the calculation list, with a generic caption as fallback when that lookup
                    // returns null.
                    if (smSettings.CalcCoSectionDefault == -1)
                    {
                        btnCalculate.Enabled = false;
                        btnCalculate.Text = Resources.DlgCoSecCalcBtnTextNoSettings;
                    }
                    else
                    {
                        btnCalculate.Text = smCalcList.getCoSectionCalcListTextFromSettings(smSettings.CalcCoSectionDefault) ?? Resources.DlgCoSecCalcBtnCaptionDefault;
                    }
                }

                #endregion btnCalculate

                #region btnCopyArea

                if (this.CheckIsControlOnForm(btnCopyAreaName))
                {
                    btnCopyArea = Dialog.Controls.ApiItem(btnCopyAreaName) as Button;
                    // Gives the copy button the standard copy icon, since its caption is not set
                    // here.
                    btnCopyArea.Desktop.Image = Autodesk.Map.IM.ImageResources.Desktop.Icons.Copy16.ToBitmap();
                    btnCopyArea.ToolTipText = Resources.SmPaPatchDialogPlugIn_SmPaPatchDialogPlugIn_Load_CopyValue;
                    btnCopyArea.Click += BtnCopyArea_Click;
                }

                #endregion btnCopyArea

                #region lblArea

                // The label doubles as a link: double-clicking it opens the linked polygons, and
                // the hand cursor and grey background signal that.
                if (this.CheckIsControlOnForm(lblAreaName))
                {
                    lblArea = Dialog.Controls.ApiItem(lblAreaName) as Label;
                    lblArea.Text = Resources.DlgCoSectionInfoLabelNoValue;
                    lblArea.ToolTipText = Resources.DlgCoSectionInfoLabelDoubleClickToolTip;
                    lblArea.Desktop.DoubleClick += Desktop_DoubleClick;
                    lblArea.Desktop.Cursor = System.Windows.Forms.Cursors.Hand;
                    lblArea.Desktop.BackColor = Color.LightGray;
                }

                #endregion lblArea
            }
            catch (Exception ex)
            {
                // Errors are only traced. A failure partway through leaves the controls after that
                // point unwired.
                System.Diagnostics.Trace.TraceError(ex.Message);
            }
        }

        private void SmPaPatchDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            if (this.CheckIsControlOnForm(lblAreaName))
            {
                // Formats with "#.00", so 12.5 shows "12.50" and a sum of 0 shows ".00", because #
                // drops the leading zero.
                lblArea.Text = GetAreaSum().ToString("#.00");
            }

            // Validation only adds warnings to the event; it never cancels the record check.
            ValidatePatch(e);
        }

        private void SmPaPatchDialogPlugIn_InitMenu(object sender, MenuEventArgs e)
        {
            // The menu items are added to the menu passed in each time InitMenu is raised.
            e.Menu.MenuItems.Add(mnuCalc, Resources.DlgCoSecMenuCalcTitle);
            mnuCalc.MenuItems.Add(mnuItemCalcLength, smCalcList.getCoSectionCalcListTextFromSettings(0));
            mnuCalc.MenuItems.Add(mnuItemCalcWidth, smCalcList.getCoSectionCalcListTextFromSettings(1));
            mnuCalc.MenuItems.Add(mnuItemCalcArea, smCalcList.getCoSectionCalcListTextFromSettings(2));

            // Removing each handler before adding it keeps one subscription per item even when
            // InitMenu is raised more than once.
            mnuItemCalcLength.Click -= mnuItemCalcLength_Click;
            mnuItemCalcLength.Click += mnuItemCalcLength_Click;
            mnuItemCalcWidth.Click -= mnuItemCalcWidth_Click;
            mnuItemCalcWidth.Click += mnuItemCalcWidth_Click;
            mnuItemCalcArea.Click -= mnuItemCalcArea_Click;
            mnuItemCalcArea.Click += mnuItemCalcArea_Click;

        }

        private void mnuItemCalcArea_Click(object sender, MenuItemClickEventArgs e)
        {
            CalculateMultiPatches(SectionsCalculateMethods.Area);
        }

        private void mnuItemCalcWidth_Click(object sender, MenuItemClickEventArgs e)
        {
            CalculateMultiPatches(SectionsCalculateMethods.Width);
        }

        private void mnuItemCalcLength_Click(object sender, MenuItemClickEventArgs e)
        {
            CalculateMultiPatches(SectionsCalculateMethods.Length);
        }

        /// <summary>
        /// Runs one calculation method over the FIDs chosen in the multi-execution dialog, with a
        /// progress bar; a record that can no longer be read is logged to the handler as an error
        /// and skipped.
        /// </summary>
        private void CalculateMultiPatches(SectionsCalculateMethods method)
        {
            try
            {
                var multiExecutionHandler = new MultiExecutionHandler(true, true);
                Document document = Application.Documents.Active;
                FeatureClass featureClass = Dialog.FeatureClass;

                // Without an active document, an error is logged and shown, and nothing is
                // calculated.
                if (document == null)
                {
                    logger.Error(Resources.norlavan00001msg);
                    Application.MessageBox(Resources.norlavan00001msg, Resources.genModulName);
                    return;
                }

                // An empty list means the user cancelled the selection dialog, so the method
                // returns without opening a progress bar.
                var fidList = GetListFromExecutionHandler().ToList();

                if (fidList.Count == 0)
                {
                    return;
                }

                multiExecutionHandler.RunProgressBar(Resources.DlgCoSectionCalculating, fidList.Count);
                foreach (var fid in fidList)
                {
                    // The progress value is the 1-based position of the FID in the list; for
                    // example, the third FID sets it to 3.
                    var counter = fidList.IndexOf(fid) + 1;
                    multiExecutionHandler.SetProgressBarValue(counter);
                    var row = featureClass.GetFeature(fid);
                    if (row == null)
                    {
                        multiExecutionHandler.AddError(fid, Resources.DlgCoSectionRecordNotFound);
                        continue;
                    }
                    // Calculate reads the feature again by its FID and writes the result itself.
                    Calculate(row.FID, method);
                }
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.Message);
            }
        }

        private void BtnCalculate_Click(object sender, EventArgs e)
        {
            // Casts the configured default to the enum; the value -1 cannot reach here, because
            // Load disables the button in that case.
            var calcMethode = (SectionsCalculateMethods)smSettings.CalcCoSectionDefault;
            Calculate(Dialog.Record.Fid(), calcMethode);
        }

        private void BtnCopyArea_Click(object sender, EventArgs e)
        {
            try
            {
                // The area is only copied when the linked polygons sum to more than zero, so a
                // patch with no polygons keeps its PATCH_AREA.
                var areaSum = GetAreaSum();

                if (areaSum > 0)
                {
                    FeatureClass featureClass = Dialog.FeatureClass;
                    Feature feat = featureClass.GetFeature(Dialog.Record.Fid());
                    // The summed AREA of the linked polygons is written straight to the stored
                    // feature, not to the dialog controls.
                    feat.Attributes["PATCH_AREA"].Value = areaSum;
                    featureClass.UpdateFeature(ref feat);
                    // The dialog record is reloaded so that it shows the new area and does not
                    // save the old one back.
                    Dialog.Record.Refresh();
                }
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.Message);
            }
        }

        private void Desktop_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Copies the linked polygons into a new FeatureList and opens a dialog showing
                // them.
                var areaList = GetAreas().ToList();
                var fList = new FeatureList();
                areaList.ForEach(item => fList.Add(item));
                this.Document.OpenDialog(fList);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.Message);
            }
        }

        private void DigiPolygonButton_Click(object sender, EventArgs e)
        {
            // Digitizing needs a connected map; the handler returns silently otherwise.
            if (!Document.Map.IsConnected(true))
            {
                return;
            }

            // Digitizes a single polygon into SM_PA_PATCH_A, linked to this patch through
            // FID_PA_PATCH.
            var interactionDigitizeData = InteractionDigitizeData.CreateDefault(this, "SM_PA_PATCH_A", "FID_PA_PATCH");
            interactionDigitizeData.DigitizeMultipleEnabled = false;
            Application.Interaction((interactionSender, interactionArgs) => new InteractionDigitizer().Digitize(interactionDigitizeData));
        }

        /// <summary>
        /// Derives one patch value from the other two and saves the feature. For example, width 2.5
        /// and length 4 give area 10, and area 10 with width 2.5 gives length 4. When either input
        /// is null, or the method is unknown, nothing is written.
        /// </summary>
        private void Calculate(long fid, SectionsCalculateMethods method)
        {
            // Abschnitt zu Flaeche berechnen 
            FeatureClass fc1 = Dialog.FeatureClass;
            Feature activeRecord = fc1.GetFeature(fid);
            if (activeRecord == null)
            {
                return;
            }

            var attLength = activeRecord.Attributes["PATCH_LENGTH"];
            var attWidth = activeRecord.Attributes["PATCH_WIDTH"];
            var attArea = activeRecord.Attributes["PATCH_AREA"];

            switch (method)
            {
                case SectionsCalculateMethods.Area:
                    if (attWidth.IsDBNull || attLength.IsDBNull)
                    {
                        return;
                    }
                    // Area is width times length.
                    attArea.Value = (attWidth.ValueDouble * attLength.ValueDouble);
                    fc1.UpdateFeature(ref activeRecord);
                    break;

                case SectionsCalculateMethods.Length:
                    if (attWidth.IsDBNull || attArea.IsDBNull)
                    {
                        return;
                    }
                    // Length is area divided by width.
                    attLength.Value = (attArea.ValueDouble / attWidth.ValueDouble);
                    fc1.UpdateFeature(ref activeRecord);
                    break;

                case SectionsCalculateMethods.Width:
                    if (attLength.IsDBNull || attArea.IsDBNull)
                    {
                        return;
                    }
                    // Width is area divided by length.
                    attWidth.Value = (attArea.ValueDouble / attLength.ValueDouble);
                    fc1.UpdateFeature(ref activeRecord);
                    break;

                default:
                    return;
            }
        }

        /// <summary>
        /// Adds up the AREA attribute of every linked polygon; with no polygons the result is 0,
        /// and areas 3.2 and 4.8 give 8.0.
        /// </summary>
        private double GetAreaSum()
        {
            FeatureList list = GetAreas();
            double sumArea = 0;
            foreach (Feature child in list)
            {
                sumArea += child.Attributes["AREA"].ValueDouble;
            }
            return sumArea;
        }

        private FeatureList GetAreas()
        {
            // Selects the SM_PA_PATCH_A polygons whose FID_PA_PATCH equals the FID of the current
            // dialog record.
            return Document.Connection.FeatureClasses["SM_PA_PATCH_A"].GetFeatures($"FID_PA_PATCH = {Dialog.Record.Fid()}");
        }

        /// <summary>
        /// Shows the multi-execution dialog with the record count. If the user presses OK with
        /// AllInFilter set, every FID in the dialog record set is returned; with OK and AllInFilter
        /// not set, only the current FID; on cancel, an empty list.
        /// </summary>
        private IEnumerable<long> GetListFromExecutionHandler()
        {
            var fidList = new List<long>();

            var managementDialog = new MultiExecutionDialog(Dialog.Record.Count, Resources.SmPaPatchDialogPlugIn_CalculatePatches_Title);
            if (managementDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (managementDialog.AllInFilter)
                {
                    fidList.AddRange(Dialog.Record.Fids);
                }
                else
                {
                    fidList.Add(Dialog.Record.Fid());
                }
            }

            return fidList;
        }

        /// <summary>
        /// The base toolbar is built first, and the digitize button is added after it, only in
        /// MapConnect. Its handler is removed and added again so that it stays attached once.
        /// </summary>
        public override void OnInitToolBar(object sender, ToolBarEventArgs e)
        {
            base.OnInitToolBar(sender, e);

            if (isMapConnect)
            {
                e.ToolBar.Buttons.Add(digiPolygonButton, digiPolygonIconName, Resources.DlgPatchDigiPolygonMouseOver);
                digiPolygonButton.Click -= DigiPolygonButton_Click;
                digiPolygonButton.Click += DigiPolygonButton_Click;
            }
        }

        /// <summary>
        /// Needs all three patch controls on the form; if any is missing, no warning is added. A
        /// null width always warns. A null length with an area set warns that the length can be
        /// calculated, and the reverse warns about the area. When length and area are both null or
        /// both set, there is no warning for them.
        /// </summary>
        private void ValidatePatch(RecordCheckingEventArgs e)
        {
            try
            {
                Autodesk.Map.IM.Forms.DialogControls.Control controlLength = Dialog.Controls.Item("PATCH_LENGTH");
                Autodesk.Map.IM.Forms.DialogControls.Control controlWidth = Dialog.Controls.Item("PATCH_WIDTH");
                Autodesk.Map.IM.Forms.DialogControls.Control controlArea = Dialog.Controls.Item("PATCH_AREA");

                if (controlLength == null || controlWidth == null || controlArea == null)
                {
                    return;
                }

                if (controlWidth.ColumnValue.Equals(DBNull.Value))
                {
                    e.AddWarning(controlWidth, Resources.ValidationWidthIsInvalid);
                }
                if (controlLength.ColumnValue.Equals(DBNull.Value) && !controlArea.ColumnValue.Equals(DBNull.Value))
                {
                    e.AddWarning(controlLength, Resources.ValidationLengthCanBeCalculated);
                }
                else if (!controlLength.ColumnValue.Equals(DBNull.Value) && controlArea.ColumnValue.Equals(DBNull.Value))
                {
                    e.AddWarning(controlArea, Resources.ValidationAreaCanBeCalculated);
                }
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.Message);
            }
        }

        #region DocumentProperties

        /// <summary>
        /// The IApiDialog members simply expose the plug-in's own document, application and dialog.
        /// </summary>
        Document IApiDialog.Document => Document;

        Application IApiDialog.Application => Application;

        Dialog IApiDialog.Dialog => Dialog;

        #endregion DocumentProperties
    }
}
