/*
 * Adds pipe length handling to the WA_PI_PIPE dialog. A pipe's length is the sum of LENGTH over
 * all WA_LINE features whose FID_ATTR equals the pipe's FID. A record check warns when PIPE_LENGTH
 * is empty or differs from that sum by 0.01 or more. An optional form button and a Calculation
 * menu entry both write the sum into PIPE_LENGTH through MultiExecutionHelper. The button runs on
 * the current record only and asks before overwriting; the menu entry runs with
 * ExecuteCurrentRecordOnly off and does not ask. Both are enabled only in QueryWithEdit mode.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.DialogControls;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Water.Properties;
using log4net;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.CH.Water.DialogPlugIns
{
    public class PipeDialogPlugIn : DialogPlugIn
    {
        #region VARIABLES
        private ILog logger;
        private bool isMapConnected = false;
        /// <summary>
        /// Created along with the plug-in and added to the dialog menu in OnInitMenu; mnuCopyLength
        /// is enabled or disabled on each mode change.
        /// </summary>
        public Autodesk.Map.IM.Forms.MenuItem mnuCalculation = new Autodesk.Map.IM.Forms.MenuItem();
        public Autodesk.Map.IM.Forms.MenuItem mnuCopyLength = new Autodesk.Map.IM.Forms.MenuItem();
        private bool isExistsBtnCopyLength = false;



        private const string btnCopyLengthName = "$WACOPYLENGTH";
        private Autodesk.Map.IM.Forms.Button btnCopyLength;
        #endregion

        #region INIT
        public PipeDialogPlugIn() : base()
        {
            if (ProductInfo.CurrentlyRunning == Product.Map)
                this.isMapConnected = true;

            this.Load += PipeDialogPlugIn_Load;
            this.ModeChanged += PipeDialogPlugIn_ModeChanging;
            this.RecordChecking += PipeDialogPlugIn_RecordChecking;
        }

        /// <summary>
        /// License Check
        /// </summary>
        /// <returns></returns>
        public sealed override bool LicenseAvailable()
        {
            Assembly assembly = GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
        }
        #endregion

        #region DIALOGPLUGIN HANDLERS
        private void PipeDialogPlugIn_Load(object sender, System.EventArgs e)
        {
            this.logger = LogManager.GetLogger(GetType());

            // Check if the control exists
            if (new SortedList(Dialog.Controls.GetSortedList()).ContainsKey(btnCopyLengthName))
            {
                btnCopyLength = Dialog.Controls.ApiItem(btnCopyLengthName) as Autodesk.Map.IM.Forms.Button;
                btnCopyLength.Click += CopyLength_Click;
                btnCopyLength.Text = Resources.PipeDialogPluginCopyLenghtButtonText;
                isExistsBtnCopyLength = true;
            }
        }

        public override void OnInitMenu(object sender, MenuEventArgs e)
        {
            // The base menu setup runs first, and then the Calculation submenu with its
            // copy-length entry is appended.
            base.OnInitMenu(sender, e);

            e.Menu.MenuItems.Add(mnuCalculation, Resources.DialogPluginPipeMneuCalculateTitle);
            mnuCalculation.MenuItems.Add(mnuCopyLength, Resources.DialogPluginPipeMenuCopyLength);
            mnuCopyLength.Click += MnuCopyLength_Click;
        }

        private void PipeDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            // The menu entry always exists, so only the button needs the exists flag before it is
            // touched.
            if (Dialog.Mode == DialogMode.QueryWithEdit)
            {
                if (isExistsBtnCopyLength)
                    btnCopyLength.Enabled = true;

                mnuCopyLength.Enabled = true;
            }
            else
            {
                if (isExistsBtnCopyLength)
                    btnCopyLength.Enabled = false;

                mnuCopyLength.Enabled = false;
            }
        }

        private void PipeDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            if (!Dialog.Record.Available)
                return;

            // do not compare while in insert mode (PIPE_LENGTH might not be valid even if the trigger has already set the value)
            if (Dialog.Mode == DialogMode.InsertWithEdit)
                return;

            try
            {
                // The dialog record's FID is the pipe FID, which WA_LINE rows reference through
                // FID_ATTR.
                long fidAttr = Dialog.Record.Fid();
                Autodesk.Map.IM.Forms.DialogControls.Control control = Dialog.Controls.Item("PIPE_LENGTH");
                if (control != null)
                {
                    // An empty PIPE_LENGTH gets its own warning and skips the geometry comparison.
                    if (control.ColumnValue.Equals(DBNull.Value))
                    {
                        e.AddWarning(control, Resources.PipeDialogPluginLengthIsEmptyWarning);
                        return;
                    }
                    // CheckValues returns true when the two values differ, so this warns on a
                    // mismatch. When no lines are found, GetLength returns double.MinValue, which
                    // also ends in a warning.
                    if (CheckValues(control.ValueNumeric, GetLength(fidAttr)))
                    {
                        e.AddWarning(control, Resources.PipeDialogPluginLengthIsNotGeomLengthWarning);
                        return;
                    }
                }
            }
            catch
            {
                // Any failure during the check is logged with the class name, and no warning is
                // added.
                logger.ErrorFormat(Resources.norlavan00100msg, "WA_PI_PIPE");
            }
        }

        /// <summary>
        /// Vergleicht zwei Werte auf einen bestimmten abstand
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns></returns>
        private bool CheckValues(object value1, object value2)
        {
            try
            {
                // Both values are compared as decimals, and a difference under 0.01 counts as
                // equal. For example, 12.345 against 12.349 differ by 0.004 and return false, so
                // no warning is given; 12.34 against 12.36 differ by 0.02 and return true. A value
                // that cannot be converted, such as double.MinValue, which is outside the decimal
                // range, lands in the catch and also returns true.
                decimal v1 = Convert.ToDecimal(value1);
                decimal v2 = Convert.ToDecimal(value2);

                if (Math.Abs(v1 - v2) < (decimal)0.01) { return false; }
                else { return true; }
            }
            catch
            {
                return true;
            }
        }
        #endregion

        #region MENU

        private void MnuCopyLength_Click(object sender, MenuItemClickEventArgs e)
        {
            // The menu path passes false, so there is no overwrite prompt and the helper is not
            // limited to the current record.
            CopyLength(false);
            Dialog.Refresh();
            Dialog.Activate();
        }

        #endregion

        #region DIALOG/FORM METHODS
        private void CopyLength_Click(object sender, System.EventArgs e)
        {
            // The button path does nothing without a loaded record or in insert mode, and then
            // runs on the current record only.
            if (!Dialog.Record.Available)
                return;
            if (Dialog.Mode == DialogMode.InsertWithEdit)
                return;

            CopyLength(true);
            Dialog.Refresh();
            Dialog.Activate();
        }

        private void CopyLength(bool singleExecute)
        {
            FeatureClass featureClass = Document.Connection.FeatureClasses["WA_PI_PIPE"];
            if (featureClass == null)
                return;

            // Hands the per-feature work to MultiExecutionHelper. For each feature it supplies,
            // CalculateLength edits the local f, which can be passed by ref, and UpdateFeature
            // writes it only when the calculation succeeds. The result pairs the feature that came
            // in with f.
            MultiExecutionHelper.Execute(new MultiExecutionSettings(Dialog, logger, Resources.DialogPluginPipeCopyLengthDialogTitle, Resources.DialogPluginPipeCopyLengthDialogProgress, "WA_PI_PIPE", Resources.genModulName, (feature, multiExecutionHandler, multiExecutionSettings)
            => {
                Feature f = feature;
                if (CalculateLength(ref f, ref multiExecutionHandler, singleExecute))
                    featureClass.UpdateFeature(ref f);
                return new MultiExecutionResult(feature, f);
            })
            {
                ExecuteCurrentRecordOnly = singleExecute
            });
        }

        private bool CalculateLength(ref Feature feature, ref MultiExecutionHandler multiExecutionHandler, bool singleExcecute)
        {
            try
            {
                Autodesk.Map.IM.Data.Attribute attribute = feature.Attributes["PIPE_LENGTH"];
                if (attribute == null)
                {
                    return false;
                }

                // The overwrite prompt appears only for a single record that already has a length.
                // Answering No leaves the feature unchanged and not updated, while in multi mode
                // existing lengths are overwritten without asking.
                if (singleExcecute && (!attribute.IsDBNull))
                {
                    if (MessageBox.Show(Resources.PipeDialogPlugInPipeLenghtAlreadyExistsOverwriteQuestion,
                        Resources.GB_Length_MsgBox_Question,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1) == DialogResult.No)
                        return false;
                }

                double length = GetLength(feature.FID);
                // double.MinValue is the marker GetLength returns when the WA_LINE class or its
                // lines are missing; in that case nothing is written.
                if (length != double.MinValue)
                {
                    attribute.Value = length;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // The exception message is recorded with the handler under the feature's FID, and
                // that feature is not updated.
                multiExecutionHandler.AddError(feature.FID, ex.Message);
                return false;
            }
        }

        private double GetLength(long fidAttr)
        {

            FeatureClass featureClass = Document.Connection.FeatureClasses["WA_LINE"];
            if (featureClass == null)
            {
                logger.ErrorFormat(Resources.norlavan00001msg, "WA_LINE");
                return double.MinValue;
            }

            // The where clause is built by appending the numeric pipe FID to FID_ATTR =.
            FeatureList waLines = featureClass.GetFeatures("FID_ATTR = " + fidAttr.ToString());

            if (waLines.Count() == 0)
            {
                logger.WarnFormat(Resources.norlavan10014error, fidAttr);
                return double.MinValue;
            }

            // Adds up LENGTH over every WA_LINE row of this pipe; for example, lines of 10.5 and
            // 4.25 give 14.75.
            double length = 0;

            foreach (Feature waLine in waLines)
            {
                length += waLine.Attributes["LENGTH"].ValueDouble;
            }

            return length;
        }
        #endregion
    }
}
