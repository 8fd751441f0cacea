/*
 * Blocks a job or job topic state change when data checks assigned to the target state report
 * results, and shows those results in a form. On load it builds a JobCheckerList over the document
 * connection and a progress task, and subscribes to the connection's job state and topic state
 * changing events. Each handler gathers the checks for the new state and runs them through the
 * task. The task stores the results and sets cancelStateChange, after which the handler cancels
 * the event and invokes ShowCheckResults on the desktop. The wasSystemDisposed flag lets the
 * plug-in close the form without losing results, while a user close clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;

using BELDERIX.IM.CH.JobCheckers.Properties;
using BELDERIX.IM.CH.JobCheckers.DataModel;
using Autodesk.Map.IM.Collections.Generic;
using Autodesk.Map.IM.Forms.Interaction;
using BELDERIX.IM.CH.CheckerCommon;

namespace BELDERIX.IM.CH.JobCheckers
{
    public class JobCheckersPlugin : DocumentPlugIn
    {
        private JobCheckerList jobcheckers;
        private CheckerResultForm resultform;
        private DataCheckerController resultcontroller;
        /// <summary>
        /// Maps each DataCheck to the list of results it returned. It is filled by task_Execute and
        /// read by the result controller.
        /// </summary>
        private MultiHashMap<DataCheck, DataCheckResult, List<DataCheckResult>> checkresults = new MultiHashMap<DataCheck, DataCheckResult, List<DataCheckResult>>(ContainerManipulators.ListManipulator<DataCheckResult>.Instance);
        private ProgressBarTask task;
        private Dictionary<long, DataCheck> checks = new Dictionary<long, DataCheck>();
        private long jobid;
        private long newstateid;
        /// <summary>
        /// True only while the plug-in disposes the result form itself, so resultform_Disposed
        /// keeps checkresults.
        /// </summary>
        private bool wasSystemDisposed;

        private bool cancelStateChange = false;


        public JobCheckersPlugin() 
        {
            this.Load += new EventHandler(JobCheckersPlugin_Load);
        }

        void JobCheckersPlugin_Load(object sender, EventArgs e)
        {
            this.jobcheckers = new JobCheckerList(Document.Connection);


            this.task = new ProgressBarTask();
            this.task.Execute += new EventHandler(task_Execute);

            // Both handlers can set e.Cancel to stop the state change.
            Document.Connection.JobStateChanging += new Autodesk.Map.IM.Events.JobStateCancelEventHandler(Connection_JobStateChanging);
            Document.Connection.Jobs.JobTopicStateChanging += new Autodesk.Map.IM.Events.JobTopicStateCancelEventHandler(Jobs_JobTopicStateChanging);
        }

        /// <summary>
        /// Runs every collected check, advancing the progress bar one step per check. Any check
        /// that returns results replaces its entry in checkresults and marks the change for
        /// cancelling. A check with no results leaves any earlier entry unchanged.
        /// </summary>
        void task_Execute(object sender, EventArgs e)
        {
            task.ShowCancelButton = false;
            task.Value = 0;
            task.Min = 0;
            task.Max = checks.Count;

            foreach (KeyValuePair<long, DataCheck> pair in this.checks)
            {
                task.PerformStep();
                task.Status = Resources.ExectutingCheck + pair.Value.Name;

                ICollection<DataCheckResult> results = pair.Value.Execute();

                if (results.Count > 0)
                {
                    if (this.checkresults.ContainsKey(pair.Value))
                    {
                        this.checkresults[pair.Value] = results;
                    }
                    else
                    {
                        this.checkresults.Add(pair.Value, results);
                    }
                    cancelStateChange = true;
                }
            }

            task.Done();
        }

        /// <summary>
        /// When the user closes the form, the results are cleared. In both cases resultform is set
        /// to null so ShowCheckResults builds a new form next time.
        /// </summary>
        void resultform_Disposed(object sender, EventArgs e)
        {
            if (!wasSystemDisposed)
            {
                this.checkresults.Clear();
            }
            this.resultform = null;
        }

        /// <summary>
        /// Starts from a clean state for every job state change: results, checks and the cancel
        /// flag are reset and any open result form is closed.
        /// </summary>
        private void Connection_JobStateChanging(object sender, Autodesk.Map.IM.Events.JobStateCancelEventArgs e)
        {
            this.checkresults.Clear();
            this.checks.Clear();
            cancelStateChange = false;

            if (this.resultform != null)
            {
                wasSystemDisposed = true;
                this.resultform.Dispose();
                wasSystemDisposed = false;
            }


            foreach (JobTopic jobtopic in e.Job.JobTopics)
            {
                // Only topics that can reach the new state are checked. Checks shared by several
                // topics are added once, keyed by check ID.
                if (jobtopic.ReachableJobStates.Contains(e.NewState))
                {
                    foreach (KeyValuePair<long, DataCheck> pair in jobcheckers.GetDataChecksForState(jobtopic.Topic.ID, e.NewState.ID))
                    {
                        if (!this.checks.ContainsKey(pair.Key))
                        {
                            this.checks.Add(pair.Key, pair.Value);
                        }
                    }
                }
            }


            if (this.checks.Count > 0)
            {
                task.Run();
            }

            // This reads the flag right after task.Run returns, and the results form is shown
            // through the desktop's Invoke.
            if (this.cancelStateChange)
            {
                this.Application.MessageBox(Resources.JobChangeCancelMsg);
                e.Cancel = true;

                this.Document.Application.Desktop.Invoke(new ShowCheckResultsCallback(ShowCheckResults));
            }

        }

        /// <summary>
        /// When TopicsJobEventFired is set, the handler returns at once and leaves any earlier
        /// results in place.
        /// </summary>
        void Jobs_JobTopicStateChanging(object sender, Autodesk.Map.IM.Events.JobTopicStateCancelEventArgs e)
        {
            if (e.TopicsJobEventFired == true)
            {
                //We've already been here before - so lets get out
                return;
            }

            this.checks.Clear();
            cancelStateChange = false;
            // Results are kept while the same job is moved to the same state again. A zero in
            // either field means nothing has been stored yet, so the first call always resets
            // them. This Dispose does not set wasSystemDisposed, so the form's Disposed handler
            // also clears checkresults.
            if (this.jobid == 0  || this.jobid != e.JobTopic.Job.ID || this.newstateid == 0 || this.newstateid != e.NewJobTopicState.JobStateID)
            {
                this.jobid = e.JobTopic.Job.ID;
                this.newstateid = e.NewJobTopicState.JobStateID;
                this.checkresults.Clear();

                if (this.resultform != null)
                {
                    this.resultform.Dispose();
                }
            }
            // This replaces the dictionary instead of merging into it, so only this topic's checks
            // for the target state are run.
            this.checks = jobcheckers.GetDataChecksForState(e.JobTopic.Topic.ID, e.NewJobTopicState.JobStateID);


            if (this.checks.Count > 0)
            {
                task.Run();
            }

            if (this.cancelStateChange)
            {
                e.Cancel = true;
                this.Application.MessageBox(String.Format(Resources.JobTopicChangeCancelMsg, e.JobTopic.Topic.Caption));

                this.Document.Application.Desktop.Invoke(new ShowCheckResultsCallback(ShowCheckResults));
            }
        }

        private delegate void ShowCheckResultsCallback();

        /// <summary>
        /// A form that exists but is hidden is disposed with wasSystemDisposed set, so the results
        /// survive and a new form is built. A visible form is reused: its controller gets the
        /// current results and refreshes the explorer.
        /// </summary>
        private void ShowCheckResults()
        {
            if (this.resultform != null && !this.resultform.Visible)
            {
                wasSystemDisposed = true;
                this.resultform.Dispose();
                wasSystemDisposed = false;
            }

            if (this.resultform == null)
            {
                this.resultform = new CheckerResultForm();
                this.resultform.TopMost = true;
                this.resultform.Disposed += new EventHandler(resultform_Disposed);
                // The caption uses the name of the currently selected job.
                this.resultcontroller = new DataCheckerController(this.Document, this.resultform.CheckerResultCtrl, String.Format(Resources.CheckResultsForJob, this.Document.Connection.Jobs.Selected.Name));
                this.resultcontroller.ShowResults(this.checkresults);
                this.resultform.Show();

            }
            else if (this.resultform != null && this.resultform.Visible)
            {
                this.resultcontroller.ShowResults(this.checkresults);
                this.resultcontroller.RefreshExplorer();
            }
        }

    }
}
