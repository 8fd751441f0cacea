/*
 * Runs the job dialog behind the job records, with the job filter and two extra actions. On load
 * it may filter the dialog to one job, adds a job-table export button and wires an existing
 * draw-perimeter button. After a record is saved it copies the job's name and commentary onto
 * every LM_AD_MUTPERIMETER feature whose ID_JOB equals the dialog's ID. During record checking it
 * warns when the single linked feature differs from the job. Both saving and checking first pass
 * IsChangingValid, which needs the dialog ID to match the selected job.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using log4net;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Forms.DialogControls;
using Autodesk.Map.IM.Exception.DbException;
using Autodesk.Map.IM.Map;
using BELDERIX.IM.CH.LandCH.DrawJobPerimeter;
using Autodesk.Map.IM.Config;
using Attribute = Autodesk.Map.IM.Data.Attribute;
using Button = Autodesk.Map.IM.Forms.Button;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;

namespace BELDERIX.IM.CH.LandCH.DialogPlugIns
{
    public class TbJobDialogPlugIn : DialogPlugIn
    {
        #region CONSTRUCTORS AND DESTRUCTORS
        public TbJobDialogPlugIn()
        {
            logger = LogManager.GetLogger(GetType());
            Load += new EventHandler(TbJobDialogPlugIn_Load);
            RecordChecking += new RecordCheckingEventHandler(TbJobDialogPlugIn_RecordChecking);
            RecordUpdated += new RecordModifyEventHandler(TbJobDialogPlugIn_RecordUpdated);
            InitMenu += new MenuEventHandler(TbJobDialogPlugIn_InitMenu);
        }
        #endregion //CONSTRUCTORS AND DESTRUCTORS

        #region EVENTS AND DELEGATES

        private void TbJobDialogPlugIn_Load(object sender, EventArgs e)
        {
            if (Document.Connection.IsJobEnabled)
            {
                // When jobs are enabled, the dialog is limited to the record whose id equals the
                // value of job3.getjob() in the database.
                Dialog.Filter = "id=job3.getjob()";
            }
            //JobExport
            if (!Dialog.Controls.Contains(BTNJOBTABLENAME))
            {
                // The control is created only if the dialog does not already have one with this
                // name, so ApiItem below always finds it.
                ApiControl jobTableControl = new ApiControl();
                jobTableControl.Name = BTNJOBTABLENAME;
                Dialog.Controls.Add(jobTableControl);
            }
            btnJobTable = Dialog.Controls.ApiItem(BTNJOBTABLENAME) as Button;
            btnJobTable.Text = Properties.Resources.GenerateJobTable;
            btnJobTable.Click += new EventHandler(BtnJobTable_Click);
            //Draw Perimeter
            if (Dialog.Controls.Contains(BTNDRAWJOBPERIMETER))
            {
                btnDrawJobPerimerter = Dialog.Controls.ApiItem(BTNDRAWJOBPERIMETER) as Button;
                btnDrawJobPerimerter.Text = Properties.Resources.DrawJobPerimeters_Button_Text;
                btnDrawJobPerimerter.Click += new EventHandler(BtnDrawJobPerimerter_Click);
                // Perimeters can be drawn only inside the Map product. Elsewhere the button still
                // exists but stays disabled.
                if (!IsMapConnected())
                {
                    btnDrawJobPerimerter.Enabled = false;
                }
            }
        }

        private void TbJobDialogPlugIn_InitMenu(object sender, MenuEventArgs e)
        {
            e.Menu.MenuItems.Add(mnuDrawPerimeter, Properties.Resources.DrawJobPerimeter_Menu_Title);
            mnuDrawPerimeter.MenuItems.Add(mnuItemDrawPerimeter, Properties.Resources.DrawJobPerimeter_Menu_ItemName);
            mnuItemDrawPerimeter.Click += new MenuItemClickEventHandler(MnuItemDrawPerimeter_Click);
            // The menu entry is always added but is disabled outside Map, matching the button.
            if (!IsMapConnected())
            {
                mnuItemDrawPerimeter.Enabled = false;
            }
        }

        void TbJobDialogPlugIn_RecordUpdated(object sender, RecordModifyEventArgs e)
        {
            #region PROGRAMMABLE AREA

            // A rejected save only warns and logs. The record itself is already stored, but its
            // perimeter features are not touched.
            if (!IsChangingValid())
            {
                Application.MessageBox(Properties.Resources.TbJobDialogReprotJobIsNotValidForChangeMessage, Properties.Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Warning);
                logger.WarnFormat(Properties.Resources.norlavan09012msg, Document.Name);
                return;
            }
            UpdateFeatures(GetAllLinkedFeatures(), GetJobID());
            #endregion //PROGRAMMABLE AREA
        }

        void TbJobDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            #region PROGRAMMABLE AREA
            // An invalid state produces no warnings at all, rather than a warning about the
            // mismatch.
            if (!IsChangingValid())
            {
                return;
            }
            var linkedFeatures = GetAllLinkedFeatures();

            // Only an unambiguous link is checked. With zero or several perimeter features for
            // this job, no warning is added.
            if (linkedFeatures.Count() == 1)
            {
                CheckJobFeature(e, linkedFeatures.FirstOrDefault(), GetJobID());
            }
            #endregion //PROGRAMMABLE AREA
        }

        void BtnJobTable_Click(object sender, EventArgs e)
        {
            try
            {
                // Exceptions from the export are shown to the user and logged instead of leaving
                // the handler.
                JobTableExcelExport jobTableExport = new JobTableExcelExport();
                jobTableExport.CreateJobTable(Document.Connection);
            }
            catch (Exception ex)
            {
                Application.ShowErrorMessage(ex, Properties.Resources.GenerateJobTable, ex.Message);
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            }
        }
        #endregion //EVENTS AND DELEGATES

        #region METHODS

        private void UpdateFeatures(IEnumerable<Feature> features, long jobId)
        {
            try
            {
                #region PROGRAMMABLE AREA

                // The job is read once and reused for every feature. An unknown ID leaves all
                // features untouched.
                Job job = GetJob(jobId);
                if (job == null) return;

                foreach (var perimRow in features)
                {
                    Feature perimFeature = perimRow;

                    Attribute identAttr = perimFeature.Attributes["IDENTIFICATION"];
                    Attribute commentAttr = perimFeature.Attributes.Get("DESCRIPTION");

                    bool needUpdate = false;

                    // string.Equals treats two nulls as equal. For example, an IDENTIFICATION of
                    // "A" against a job name of "B" is overwritten with "B". A feature whose two
                    // values already match is never written back.
                    if (!string.Equals(identAttr.ValueString, job.Name))
                    {
                        identAttr.Value = job.Name;
                        needUpdate = true;
                    }
                    if (!string.Equals(commentAttr.ValueString, job.Commentary))
                    {
                        commentAttr.Value = job.Commentary;
                        needUpdate = true;
                    }
                    if (needUpdate)
                    {
                        // UpdateFeature is called only when at least one attribute changed, so
                        // unchanged features cause no database write.
                        perimFeature.FeatureClass.UpdateFeature(ref perimFeature);
                    }
                }

                #endregion //PROGRAMMABLE AREA
            }
            catch (RootJobIsReadOnlyException ex)
            {
                Application.MessageBox(ex.Message, Properties.Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (JobIsReadOnlyException ex)
            {
                Application.MessageBox(ex.Message, Properties.Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                Application.MessageBox(ex.Message, Properties.Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        void CheckJobFeature(RecordCheckingEventArgs e, Feature feature, long jobId)
        {
            #region PROGRAMMABLE AREA
            Job job = GetJob(jobId);
            if (job == null)
            {
                return;
            }

            Attribute identAttr = feature.Attributes.Get("IDENTIFICATION");
            Attribute commentAttr = feature.Attributes.Get("DESCRIPTION");

            // The warnings are attached to the NAME and COMMENTARY fields of the job record, not
            // to the feature.
            if (!string.Equals(identAttr.ValueString, job.Name))
            {
                e.AddWarning("NAME", Properties.Resources.TbJobDialogPlugIn_ErrIdentificationDoesNotMatch);
            }
            if (!string.Equals(commentAttr.ValueString, job.Commentary))
            {
                e.AddWarning("COMMENTARY", Properties.Resources.TbJobDialogPlugIn_ErrCommentaryDoesNotMatch);
            }
            #endregion //PROGRAMMABLE AREA
        }

        private void BtnDrawJobPerimerter_Click(Object sender, EventArgs e)
        {
            // The button always draws only the current record's job.
            DrawJobPerimeterObjects(sender, e, true);
        }
        private void MnuItemDrawPerimeter_Click(Object sender, MenuItemClickEventArgs e)
        {
            // The menu entry lets the user choose between the current job and every record in the
            // filter.
            DrawJobPerimeterObjects(sender, e, false);
        }

        private void DrawJobPerimeterObjects(Object sender, EventArgs e, bool singleExecute)
        {
            if (IsMapConnected() == false)
            {
                return;
            }
            long[] jobIDs;

            if (singleExecute)
            {
                // GetJobID gives 0 when the ID control cannot be parsed, and that 0 is passed on
                // unchanged.
                jobIDs = new long[] { GetJobID() };
            }
            else
            {
                // The dialog receives the number of records in the current filter, so the user
                // sees how many jobs "all" would cover.
                BELDERIX.IM.API.MultiExecution.MultiExecutionDialog multiExecDialog = new BELDERIX.IM.API.MultiExecution.MultiExecutionDialog(this.Dialog.Record.Count, Properties.Resources.DrawJobPerimter_MultiExecDialogTitle);
                if (multiExecDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (multiExecDialog.AllInFilter)
                    {
                        jobIDs = GetJobIDsInFilter().ToArray();
                    }
                    else
                    {
                        jobIDs = new long[] { GetJobID() };
                    }
                }
                else
                {
                    return;
                }
            }
            // The controller is created only when at least one ID is present. One success or
            // failure box follows the whole batch, not one per job.
            if (jobIDs != null && jobIDs.Count() > 0)
            {
                DrawJobPerimeterController drawPerimeterController = new DrawJobPerimeterController(Dialog.Connection, logger);
                drawPerimeterController.DrawPerimeters(jobIDs);
                // Failures for single jobs are not shown one by one; the message sends the user to
                // the log written through the shared logger.
                if (drawPerimeterController.HasErrors)
                {
                    Application.MessageBox(string.Format("{0}{1}{2}",
                        Properties.Resources.DrawJobPerimeterErrorMessageFunctionFailure, Environment.NewLine,
                        Properties.Resources.DrawJobPerimeterErrorMessageFunctionCheckLog), Properties.Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
                }
                else
                {
                    Application.MessageBox(Properties.Resources.DrawJobPerimeterMessageFunctionSuccess, Properties.Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
        }

        private bool IsMapConnected()
        {
            // "Connected" here only means the running product is Map, not any open map state.
            return ProductInfo.CurrentlyRunning == Product.Map;
        }

        internal IEnumerable<Feature> GetAllLinkedFeatures()
        {
            var perimeterCls = Document.Connection.FeatureClasses["LM_AD_MUTPERIMETER"];
            // The Where is deferred, so the ID filter runs again on every enumeration, and
            // GetJobID is re-read for each feature.
            return perimeterCls.GetFeatures()
                .Where(item => GetAttrAsLong(item, "ID_JOB") == GetJobID());
        }

        long GetAttrAsLong(Feature feature, string attrName)
        {
            // A feature without ID_JOB yields 0, the same value GetJobID returns when the ID
            // cannot be parsed.
            if (feature.Attributes.TryGet(attrName, out Attribute attr))
            {
                return attr.ValueLong;
            }
            return 0;
        }

        private Job GetJob(long jobId)
        {
            return Document.Connection.Jobs[jobId];
        }

        /// <summary>
        /// folgende Prüfungen:
        /// - ID im Dialog vorhanden.
        /// - selektiertem Job ist nicht der Root- oder Base-Job (ID==1 oder ID==2)
        /// - ID im Dialog entspricht dem selektierten Job.
        /// </summary>
        private bool IsChangingValid()
        {
            // Without an ID control there is no job to compare, so all changes are refused.
            if (!Dialog.Controls.Contains("ID"))
            {
                return false;
            }
            long selectedId = this.GetJobID();
            long migratedJobId = Document.Connection.Jobs.Selected.ID;
            // Example: the dialog shows 5 and the selected job is 5, so the check passes. If the
            // selected job is 2, or the dialog shows 7, it fails.
            if ((migratedJobId == 1) || (migratedJobId == 2) || (selectedId != migratedJobId))
            {
                return false;
            }
            return true;
        }

        private long GetJobID()
        {
            try
            {
                // A missing, empty or non-numeric value ends in the catch and becomes 0 rather
                // than an exception.
                return (long.Parse(Dialog.Controls.Item("ID").Value));
            }
            catch
            {
                return 0;
            }
        }

        private IEnumerable<long> GetJobIDsInFilter()
        {
            // This is a lazy iterator, so keys are read only when the caller enumerates. ToArray
            // in the caller takes the snapshot.
            foreach (var jobIDrecord in Dialog.Record.Keys)
            {
                long jobID;
                try
                {
                    jobID = long.Parse(jobIDrecord);
                }
                catch
                {
                    // A key that cannot be parsed is not skipped; it is yielded as 0.
                    jobID = 0;
                }
                yield return jobID;
            }
        }

        #endregion //METHODS

        #region ATTRIBUTES

        /// <summary>
        /// The logger is created in the constructor and also passed to the perimeter controller, so
        /// its errors end up in the same log.
        /// </summary>
        private log4net.ILog logger;
        private Button btnJobTable;
        /// <summary>
        /// Used both to test whether the control exists and to create it under this name.
        /// </summary>
        private const string BTNJOBTABLENAME = "$jobTable";

        private Button btnDrawJobPerimerter;
        private MenuItem mnuDrawPerimeter = new MenuItem();
        private MenuItem mnuItemDrawPerimeter = new MenuItem();
        /// <summary>
        /// Unlike the job-table button, this control is never created here. The draw feature
        /// appears only when the dialog already has it.
        /// </summary>
        private const string BTNDRAWJOBPERIMETER = "$APIDRAWJOBPERIMETER";



        #endregion //ATTRIBUTES
    }
}
