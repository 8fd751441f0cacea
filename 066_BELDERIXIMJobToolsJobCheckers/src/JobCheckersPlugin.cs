/*
 * Runs the data checks assigned to a job state whenever a job or a single job topic is about to
 * change state, and stops the change if any check reports results. Load creates the JobCheckerList
 * and a progress task and subscribes to both changing events. Each handler gathers checks into the
 * shared checks dictionary and runs the task, whose Execute handler fills checkresults and sets
 * cancelStateChange. When that flag is set, the handler cancels the event and shows the results
 * form. Form, controller and results persist between events, and wasSystemDisposed tells the
 * form's Disposed handler whether to keep the results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Interaction;
using Autodesk.Map.IM.Forms.UserControls;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer;
using Autodesk.Map.IM.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Jobs3;
using BELDERIX.IM.JobTools.JobCheckers.DataModel;
using BELDERIX.IM.JobTools.JobCheckers.UI;
using BELDERIX.IM.JobTools.JobCheckers.Properties;


namespace BELDERIX.IM.JobTools.JobCheckers
{
    public class JobCheckersPlugin : DocumentPlugIn
    {
        private delegate void ShowCheckResultsCallback();
        
        private JobCheckerList jobcheckers;
        private CheckerResultForm resultform = null;
        private DataCheckerController resultcontroller = null;

        private ProgressBarTask task;
        /// <summary>
        /// Maps each check to its results; a check that returns no results gets no entry.
        /// </summary>
        private MultiHashMap<DataCheck, DataCheckResult, List<DataCheckResult>> checkresults = new MultiHashMap<DataCheck, DataCheckResult, List<DataCheckResult>>(ContainerManipulators.ListManipulator<DataCheckResult>.Instance);
        private Dictionary<long, DataCheck> checks = new Dictionary<long, DataCheck>();
        /// <summary>
        /// Job and target state of the last topic state change; results are kept while later topic
        /// changes repeat the same pair.
        /// </summary>
        private long jobid = 0;
        private long newstateid = 0;
        /// <summary>
        /// Set around disposals done by the plug-in itself, so resultform_Disposed clears
        /// checkresults only when the user closes the form.
        /// </summary>
        private bool wasSystemDisposed = false;
        private bool cancelStateChange = false;

        public JobCheckersPlugin()
            : base()
        {
            this.Load += new EventHandler(JobCheckersPlugin_Load);
        }

        public sealed override bool LicenseAvailable()
        {
            var script = this.GetType().Assembly;
            var product = script.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false).FirstOrDefault() as System.Reflection.AssemblyProductAttribute;
            var productKey = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(product.Product)?.Title;

            return BELDERIX.IM.API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(
                            script, 
                            productKey, 
                            BELDERIX.IM.JobTools.JobCheckers.Properties.Resources.genModulName,
                            false,
                            false
                        );
        }

        private void JobCheckersPlugin_Load(object sender, EventArgs e)
        {
            this.jobcheckers = new JobCheckerList(this.Document.Connection);

            task = new ProgressBarTask();
            task.Execute += new EventHandler(task_Execute);

            this.Document.Connection.JobStateChanging += new Autodesk.Map.IM.Events.JobStateCancelEventHandler(Connection_JobStateChanging);
            this.Document.Connection.Jobs.JobTopicStateChanging += new Autodesk.Map.IM.Events.JobTopicStateCancelEventHandler(Jobs_JobTopicStateChanging);
        }

        private void task_Execute(object sender, EventArgs e)
        {
                task.ShowCancelButton = false;

                // Max equals the number of checks and the bar steps once before each check runs,
                // so 4 checks give steps 1 to 4.
                task.Value = 0;
                task.Min = 0;
                task.Max = checks.Count;

                // Loop through the checks to be executed 
                foreach (var check in checks)
                {
                    task.PerformStep();
                    task.Status = Resources.ExectutingCheck + check.Value.Name;

                    // Execute the check
                    ICollection<DataCheckResult> results = check.Value.Execute();

                    // If the check has results, add them to the results HashMap and cancel the state change of the topic
                    if (results.Count > 0)
                    {
                        // A check that is already present has its earlier results replaced rather
                        // than extended; this matters when topic changes of the same job keep
                        // checkresults.
                        if (this.checkresults.ContainsKey(check.Value))
                        {
                            this.checkresults[check.Value] = results;
                        }
                        else
                        {
                            this.checkresults.Add(check.Value, results);
                        }

                        // A single check with results is enough to cancel the state change.
                        cancelStateChange = true;
                    }
                }

                task.Done();
        }

        private void resultform_Disposed(object sender, EventArgs e)
        {
            // Only a close by the user discards the results. The reference is cleared in both
            // cases, so ShowCheckResults builds a new form.
            if (!wasSystemDisposed)
            {
                this.checkresults.Clear();
            }

            this.resultform = null;
        }

        /// <summary>
        /// Called when a JobState is changing and runs the data checkers assigned to the new state
        /// </summary>
        private void Connection_JobStateChanging(object sender, Autodesk.Map.IM.Events.JobStateCancelEventArgs e)
        {
            // Each job state change starts with empty results and checks, unlike topic changes,
            // which can keep earlier results.
            checkresults.Clear();
            checks.Clear();

            cancelStateChange = false;

            if (resultform != null)
            {
                wasSystemDisposed = true;
                resultform.Dispose();
                wasSystemDisposed = false;
            }

            foreach (JobTopic jobTopic in e.Job.JobTopics)
            {
                // Only topics that can reach the new state add checks. Checks shared by several
                // topics are merged by check ID and run once.
                if (jobTopic.ReachableJobStates.Contains(e.NewState))
                {
                    // Get all data checks, which are added to the new job state                    
                    foreach (KeyValuePair<long, DataCheck> impl in jobcheckers.GetDataChecksForState(jobTopic.Topic.ID, e.NewState.ID))
                    {
                        if (!this.checks.ContainsKey(impl.Key))
                        {
                            this.checks.Add(impl.Key, impl.Value);
                        }
                    }
                }
            }

            // Execute the checks
            if (checks.Count > 0)
            {
                // Run executes task_Execute, which fills checkresults and can set the
                // cancelStateChange flag read below.
                this.task.Run();
            }

            // Show checkresults and cancel the event when stateChange must be cancelled
            if (cancelStateChange)
            {
                this.Application.MessageBox(BELDERIX.IM.JobTools.JobCheckers.Properties.Resources.JobChangeCancelMsg);
                e.Cancel = true;
                // Setting e.Cancel stops the job state change; the results form is then opened
                // through the desktop's Invoke.
                this.Document.ApplicationObject.Desktop.Invoke(new ShowCheckResultsCallback(this.ShowCheckResults));
            }
        }
        
        private void Jobs_JobTopicStateChanging(object sender, Autodesk.Map.IM.Events.JobTopicStateCancelEventArgs e)
        {
            // When TopicsJobEventFired is set, this handler does nothing and leaves checks,
            // results and the cancel flag as they were.
            if (e.TopicsJobEventFired)
            {
                return;
            }

            checks.Clear();
            cancelStateChange = false;

            // The first change, or a change for a different job or target state, discards earlier
            // results and closes the form. The same job and state again keep them, so the results
            // of several topics collect in checkresults.
            if (jobid == 0 || jobid != e.JobTopic.Job.ID || newstateid == 0 || newstateid != e.NewJobTopicState.JobStateID)
            {
                this.jobid = e.JobTopic.Job.ID;
                this.newstateid = e.NewJobTopicState.JobStateID;

                this.checkresults.Clear();
                // Disposed without setting wasSystemDisposed, so resultform_Disposed also clears
                // checkresults and the form reference.
                if (resultform != null)
                    resultform.Dispose();
            }

            // Get all data checks, which are added to the new job state
            checks = jobcheckers.GetDataChecksForState(e.JobTopic.Topic.ID, e.NewJobTopicState.JobStateID);
            
            //Execute the checks
            if (checks.Count > 0)
            {
                this.task.Run();
            }

            // Show checkresults and cancel the event when stateChange must be cancelled
            if (cancelStateChange)
            {
                // The message names the topic whose state change was stopped.
                e.Cancel = true;
                this.Application.MessageBox(String.Format(BELDERIX.IM.JobTools.JobCheckers.Properties.Resources.JobTopicChangeCancelMsg, e.JobTopic.Topic.Caption));
                this.Document.ApplicationObject.Desktop.Invoke(new ShowCheckResultsCallback(this.ShowCheckResults));
            }
        }

        /// <summary>
        /// Reuses a visible form and refreshes its results. A hidden or missing form is replaced by
        /// a new top-most form with a new controller, titled with the selected job's name.
        /// </summary>
        private void ShowCheckResults()
        {
            // Create new resultform and resultcontroller in case resultform has been closed
            if (resultform != null && !resultform.Visible)
            {
                // A form that exists but is hidden is disposed as a system disposal, which keeps
                // checkresults, so the branch below creates a new form.
                wasSystemDisposed = true;
                resultform.Dispose();
                wasSystemDisposed = false;
            }

            if (resultform == null)
            {
                resultform = new CheckerResultForm();
                resultform.TopMost = true;

                resultform.Disposed += new EventHandler(resultform_Disposed);

                resultcontroller = new DataCheckerController(this.Document, resultform.CheckerResultCtrl, string.Format(BELDERIX.IM.JobTools.JobCheckers.Properties.Resources.CheckResultsForJob, this.Document.Connection.Jobs.Selected.Name));

                resultcontroller.ShowResults(checkresults);
                resultform.Show();
            }
            else
            {
                if (resultform != null && resultform.Visible)
                {
                    resultcontroller.ShowResults(checkresults);
                    resultcontroller.RefreshExplorer();
                }
            }
        }
    }
}
