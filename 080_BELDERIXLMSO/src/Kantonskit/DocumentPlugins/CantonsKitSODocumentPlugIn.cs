/*
 * Adds job-handling behaviour to the document. On load it validates the module licence and
 * subscribes to the connection's job state changes. It also adds two commands to the job manager's
 * context menu: one opens the job form and one rebalances the job's mutation. Both the rebalance
 * command and a state change of a non-final job lead to CalculateMutation. That method only
 * continues for pending jobs whose perimeters include the LM_REAL_ESTATE topology. It then lets
 * SegmentCalculator decide whether work is needed, asks the user to confirm, and reports the
 * outcome in the log and in message boxes.
 */
using System;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using log4net;
using BELDERIX.API.Licensing;
using BELDERIX.IM.CH.LandCH.PropertiesInJob;
using BELDERIX.LM.SO.Kantonskit.CalculateJobSegments;
using BELDERIX.LM.SO.Kantonskit.Properties;

namespace BELDERIX.LM.SO.Kantonskit.DocumentPlugins
{
    public class CantonsKitSODocumentPlugIn : DocumentPlugIn
    {
        #region members
        /// <summary>
        /// Kept as fields, so the same two item instances are reused each time OnInitMenus runs,
        /// and their Click handlers stay attached to them.
        /// </summary>
        private MenuItem openJobFormMenuItem = new MenuItem();
        private MenuItem calculateJobMenuItem = new MenuItem();
        #endregion

        public CantonsKitSODocumentPlugIn()
        {
            Load += CantonsKitSO_Load;
        }

        /// <summary>
        /// Lizenzprüfung mit LM
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="eventArgs">Arugmentobjekt</param>
        private void CantonsKitSO_Load(object sender, EventArgs eventArgs)
        {
            // When the DesktopCash product is running, the method returns here, so neither the
            // licence check nor the job state subscription takes place.
            if (ProductInfo.CurrentlyRunning == Product.DesktopCash)
            {
                return;
            }

            // Errors passed to this callback are written to this type's log. The licence is
            // enforced here rather than in LicenseAvailable, which always reports true.
            var licenseManager = new LicenseManager(Resources.genModulName, licenseError =>
            {
                LogManager.GetLogger(GetType()).Error(licenseError.ToString());
            });
            licenseManager.ActivateAndValidateV3(GetType().Assembly);

            // Because this runs after the licence call, state changes only trigger recalculation
            // once Load has reached this point.
            AddJobStateChangignEvents();
        }

        /// <summary>
        /// Methode überschreiben, damit das PlugIn immer geladen wird
        /// </summary>
        /// <returns>Immer true.</returns>
        public override bool LicenseAvailable()
        {
            return true;
        }

        /// <summary>
        /// Methode zum hinzufügen von Ereignissen
        /// </summary>
        private void AddJobStateChangignEvents()
        {
            // Each call adds one more subscription of the same handler.
            Document.Connection.JobStateChanged += new JobStateEventHandler(Connection_JobStateChanging);
        }

        /// <summary>
        /// Methode zum hinzufügen von CustomMenues in SO
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Arugmentobjekt</param>
        public override void OnInitMenus(object sender, MenusEventArgs e)
        {
            base.OnInitMenus(sender, e);

            // Both items go into the context menu of the job manager's all-jobs panel.
            Menu setJobsMenu = e.Menus[DocumentContextMenuType.JobMngrAllJobsPanel];

            setJobsMenu.MenuItems.Add(openJobFormMenuItem, "Job Formular öffnen");
            // Removing the handler before adding it keeps exactly one Click handler on the reused
            // field instance when menus are initialized more than once.
            openJobFormMenuItem.Click -= OpenJobFormMenuItem_Click;
            openJobFormMenuItem.Click += OpenJobFormMenuItem_Click;

            setJobsMenu.MenuItems.Add(calculateJobMenuItem, "KK.SO: Mutation ausgleichen");
            calculateJobMenuItem.Click -= CalculateJobMenuItem_Click;
            calculateJobMenuItem.Click += CalculateJobMenuItem_Click;
        }

        /// <summary>
        /// Ereignis zum Öffnen des Formulars für den ausgewählten Job
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Arugmentobjekt</param>
        private void OpenJobFormMenuItem_Click(object sender, MenuItemClickEventArgs e)
        {
            // Uses the job currently selected in the job manager. Jobs 1 and 2 get the dialog with
            // a null filter, and any other job gets a filter such as "ID=57".
            long jobId = Document.Connection.Jobs.Selected.ID;
            if (jobId == 1 || jobId == 2)
            {
                Document.OpenDialog("TB_JOB", null);
            }
            else
            {
                Document.OpenDialog("TB_JOB", "ID=" + jobId.ToString());
            }
        }

        /// <summary>
        /// Ereignis zum Neuberechnen der Mutation
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Arugmentobjekt</param>
        private void CalculateJobMenuItem_Click(object sender, MenuItemClickEventArgs e)
        {
            Autodesk.Map.IM.Data.Jobs3.Job job = Document.Connection.Jobs.Selected;
            // Jobs with ID 1 or 2 are skipped silently, the same IDs that the form command treats
            // specially.
            if (job.ID == 1 || job.ID == 2)
            {
                return;
            }

            CalculateMutation(job);
        }

        /// <summary>
        /// Ereignis , wenn Jobstate changeing wird
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Arugmentobjekt</param>
        private void Connection_JobStateChanging(object sender, JobStateEventArgs e)
        {
            // Unlike the menu command, this check also skips IDs of 0 and below, and jobs already
            // in a final state are never recalculated from here.
            if (e.Job.ID <= 2)
            {
                return;
            }

            if (e.Job.IsInFinalState)
            {
                return;
            }

            CalculateMutation(e.Job);
        }

        /// <summary>
        /// Methode zum Neuberechnen der Mutation
        /// </summary>
        /// <param name="job"></param>
        private void CalculateMutation(Autodesk.Map.IM.Data.Jobs3.Job job)
        {
            var logger = LogManager.GetLogger(GetType());

            // This check runs outside the try block, so an exception from it is not caught by the
            // handler below.
            if (!JobStateChecker.IsJobStateInPending(job))
            {
                return;
            }

            long realEstateId = -1;
            try
            {
                // If the lookup throws, the ID stays -1 and every perimeter is compared against
                // -1.
                realEstateId = Document.Connection.Topologies["LM_REAL_ESTATE"].ID;
            }
            catch { }

            bool realEstatesInJob = false;

            // The scan stops at the first perimeter on the real-estate topology. Jobs without such
            // a perimeter are left untouched.
            foreach (JobPerimeter jobPerimeter in job.GetJobPerimeters())
            {
                if (jobPerimeter.TopologyID == realEstateId)
                {
                    realEstatesInJob = true;
                    break;
                }
            }

            if (!realEstatesInJob)
            {
                return;
            }

            try
            {
                SegmentCalculator sc = new SegmentCalculator(Document.Connection, job, logger);
                // Asked before the confirmation, so the user is only prompted when the calculator
                // reports something to do.
                if (!sc.CheckForCalculate())
                {
                    return;
                }

                // Declining the prompt ends the method without logging anything or changing the
                // job.
                if (Application.ConfirmBox(string.Format(Resources.JobAreaRerangeConfirmMessage, job.Name), Resources.genModulName))
                {
                    logger.InfoFormat(Resources.JobAreaRerangeConfirmLogMessage, job.Name, job.ID);
                    // The boolean result chooses between an info log with an information box and a
                    // warning log with a warning box.
                    if (sc.RerangeJob())
                    {
                        logger.InfoFormat(Resources.JobAreaRerangeSuccessLogMessage, job.Name, job.ID);
                        Application.MessageBox(string.Format(Resources.JobAreaRerangeSuccessMessage, job.Name), Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    else
                    {
                        logger.WarnFormat(Resources.JobAreaRerangeFailedLogMessage, job.Name, job.ID);
                        Application.MessageBox(string.Format(Resources.JobAreaRerangeFailedMessage, job.Name), Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the calculator, the prompt or the rerange ends up here. The
                // log receives the exception message, while the user sees a generic error box.
                logger.Error(string.Format(Resources.norlavan09009msg, job.Name, ex.Message));
                Application.MessageBox(string.Format(Resources.JobAreaRerangeErrorMessage, job.Name), Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
