/*
 * Builds a workflow panel for creating a maintenance job and, when the user confirms it, creates,
 * adds and selects that job. Execute fills the panel with a caption, a combo box of job templates
 * that is filtered by the current user's groups and sorted by name, a job name box that is checked
 * against existing job names as the user types, and a comment box. The lengths of the name and the
 * comment are capped by the TB_JOB columns. StartInteraction reads these controls, so it needs
 * Execute to have created them first. It checks privileges, builds the job from the chosen
 * template, adds it, renames it when no name was entered, selects it and sets its perimeter, and
 * its failed checks throw InvalidJobException.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

using Autodesk.Map.IM.Collections.Generic.Comparers;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.Sys;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.Exception.DbException;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.IM.CH.LandCH.Workflows.Forms;
using BELDERIX.IM.CH.LandCH.Workflows.Base;
using BELDERIX.IM.CH.LandCH;

namespace BELDERIX.IM.CH.LandCH.Workflows
{
    /// <summary>
    /// Erstellen eines Erfassungsauftrages
    /// </summary>
    internal class CreateMaintenanceJob : BaseWorkflow 
    {
        #region Private Constants

        // used SettingsKeys
        private const string JobTemplateSettingsKey = "JobTemplateSettingsKey";
        private const string JobNameSettingsKey = "JobNameSettingsKey";
        private const string JobCommentSettingsKey = "JobCommentSettingsKey";

        /// <summary>
        /// Information about Maintenance job settingskey
        /// </summary>
        private const string InformationSettingsKey = "MaintenanceJobInformation";  

        // used Keys
        private const string JobCaptionKey = "JobCaptionKey";
        /// <summary>
        /// These keys name each control's data in the workflow; the matching settings keys are
        /// passed alongside them together with SettingsThema.
        /// </summary>
        private const string JobTemplateKey = "JobTemplateKey";
        private const string JobNameKey = "JobNameKey";
        private const string JobCommentKey = "JobCommentKey";

        #endregion Private Constants

        #region Private Fields

        /// <summary>
        /// Set while JobValidation runs, so any DataChanged that arrives during that run is ignored
        /// rather than starting a nested validation.
        /// </summary>
        private bool dataIsChanging;
        private LabelData labelCaption;
        /// <summary>
        /// Holds one item per visible job template, with the JobTemplate in its Tag;
        /// StartInteraction reads the selection back from there.
        /// </summary>
        private ComboBoxData jobTemplateComboBoxData;
        private TextBoxValidationData textBoxDataJobName;
        private TextBoxMultiLineData textBoxMultiLineDataJobComment;

        #endregion Private Fields

        #region Privater Constructor

        /// <summary>
        /// Erstellt eine neue Instanz von <see cref="CreateMaintenanceJob"/>
        /// </summary>
        /// <param name="workflowSupport">Unterstützung bei der Kommunikation innerhalb der Erweiterungsbeschreibungs-Datei .cfe</param>
        public CreateMaintenanceJob(WorkflowSupport workflowSupport)
            : base(workflowSupport)
        {
        }

        #endregion Privater Constructor

        #region Override

        #region Execute

        /// <summary>
        /// Methode um, einen neuen Workflow anzuzeigen.
        /// </summary>
        protected override void Execute()
        {
            // create workflow container
            IWorkflowContainer workflowContainer = GetWorkflowContainer(Properties.Resources.MaintenanceJobWorkflowOkButtonText, null);

            // add caption
            this.labelCaption = new LabelData(WorkflowSupport, JobCaptionKey, Properties.Resources.MaintenanceJobWorkflowLabelCaption);

            IWorkflowUserControl labelCaptionControl = WorkflowUserControlFactory.Create(this.labelCaption);
            workflowContainer.AddUserControl(labelCaptionControl);

            // add job templates
            this.jobTemplateComboBoxData = new ComboBoxData(
                WorkflowSupport,
                JobTemplateKey,
                Properties.Resources.MaintenanceJobWorkflowComboBoxLabel,
                SettingsThema,
                JobTemplateSettingsKey);

                // The templates are copied into a list so they can be sorted by display text, with
                // StringNumericComparer.CurrentCulture comparing the template names.
                var available = new List<ComboBoxData.DataItem>(GetJobTemplates());

                available.Sort(delegate (ComboBoxData.DataItem item1, ComboBoxData.DataItem item2)
                {
                    return StringNumericComparer.CurrentCulture.Compare(item1.Text, item2.Text);
                });

                // The list is already ordered at this point, so the control's own sorting is
                // switched off to keep that order.
                this.jobTemplateComboBoxData.Sorted = false;
                this.jobTemplateComboBoxData.AvailableItems = available.ToArray();

                IWorkflowUserControl jobTemplatesControl = WorkflowUserControlFactory.Create(this.jobTemplateComboBoxData);

            workflowContainer.AddUserControl(jobTemplatesControl);

            // add job name
            this.textBoxDataJobName = new TextBoxValidationData(
                WorkflowSupport, 
                JobNameKey, 
                Properties.Resources.MaintenanceJobWorkflowJobNameLabel, 
                SettingsThema,
                JobNameSettingsKey);

            // Caps the job name at the length of the NAME attribute of TB_JOB, as reported by the
            // helper.
            this.textBoxDataJobName.ContentMaxLength = HelperInstance.GetAttributeLength("TB_JOB", "NAME");

            IWorkflowUserControl jobNameControl = WorkflowUserControlFactory.Create(this.textBoxDataJobName);
            workflowContainer.AddUserControl(jobNameControl);

            // Every change to the name re-runs JobValidation, which flags a name already used by
            // an existing job before the user confirms.
            this.textBoxDataJobName.DataChanged += new WorkflowData.DataChangedDelegate(this.TextBoxDataObject_DataChanged);

            // add job comment
            this.textBoxMultiLineDataJobComment = new TextBoxMultiLineData(
                WorkflowSupport, 
                JobCommentKey, 
                Properties.Resources.MaintenanceJobWorkflowCommentLabel, 
                SettingsThema,
                JobCommentSettingsKey,
                53);

            // Applies the same kind of cap to the comment, taken from the COMMENTARY attribute of
            // TB_JOB.
            this.textBoxMultiLineDataJobComment.MaxLength = HelperInstance.GetAttributeLength("TB_JOB", "COMMENTARY");

            IWorkflowUserControl jobCommentControl = WorkflowUserControlFactory.Create(this.textBoxMultiLineDataJobComment);
            workflowContainer.AddUserControl(jobCommentControl);

            // show workflow container
            WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(workflowContainer);
        }

        #endregion Execute
      
        /// <summary>
        /// Runs when the user confirms the panel. The duplicate-name check comes before AddJob, the
        /// default name is built from the job's ID after AddJob, and the job is selected before its
        /// perimeter is set.
        /// </summary>
        protected override void StartInteraction(object sender, InteractionEventArgs e)
        {   
            // build job with user input
            string message;

            // The privilege check runs first, so no job object is created when it fails; the
            // message it returns is wrapped into the exception.
            if (!this.Document.Connection.Jobs.HasSufficientPrivilegesToBeExecuted(out message))
            {
                throw new InvalidJobException(message);
            }

            //get selected jobtemplate
            JobTemplate jobTemplate = this.jobTemplateComboBoxData.SelectedItem != null
                ? this.jobTemplateComboBoxData.SelectedItem.Tag as JobTemplate
                : null;

            // jobTemplate is null both when nothing is selected and when the selected item's Tag
            // is not a JobTemplate.
            if (jobTemplate == null)
            {
                throw new InvalidJobException(Properties.Resources.ExceptionNoJobTemplateSelected);
            }

            //create new job with the selected jobtemplate
            Job newJob = new Job(this.Document.Connection, jobTemplate);
            string userJobName = null;
            string jobComment = null;
            bool guidAsJobName = false;
           
            userJobName = this.textBoxDataJobName.Content;
            jobComment = this.textBoxMultiLineDataJobComment.Content;

            // An empty or null name is replaced by a new GUID string, so the job passes the
            // duplicate check and is added under a unique temporary name; guidAsJobName marks it
            // for renaming below.
            if (string.IsNullOrEmpty(userJobName))
            {
                userJobName = Guid.NewGuid().ToString();
                guidAsJobName = true;
            }

            newJob.Name = userJobName;
            newJob.Commentary = jobComment;

            // set job as maintenance job
            HelperInstance.SetJobIsMaintenance(newJob, true);

            // A match in the connection's job collection means the name is taken, which
            // JobValidation also shows while the user types.
            if (this.Document.Connection.Jobs[newJob.Name] != null)
            {
                throw new InvalidJobException(Properties.Resources.ExceptionJobNameAlreadyExists);
            }

            if (!this.Document.Connection.Jobs.AddJob(newJob))
            {
                throw new InvalidJobException(Properties.Resources.ExceptionCouldNotAddNewJob);
            }

            // The default name comes from the DefaultNameNewMaintenanceJob format filled with the
            // new job's ID. For example, if the format were a prefix followed by {0} and the ID
            // were 42, the job would be renamed to that prefix followed by 42.
            if (guidAsJobName)
            {
                string newJobName = string.Format(CultureInfo.CurrentCulture,Properties.Resources.DefaultNameNewMaintenanceJob, newJob.ID.ToString());

                // If a job with the default name already exists, no rename is attempted and the
                // job keeps its GUID name.
                if (this.Document.Connection.Jobs[newJobName] == null)
                {
                    try
                    {
                        newJob.Name = newJobName;
                        newJob.Update();
                    }
                    catch (System.Exception ex)
                    {
                        // After a failed rename, the job collection is reset and the job is
                        // reloaded by its ID. This way newJob does not keep the name that was set
                        // just before the failure.
                        this.Document.Connection.Jobs.Reset();
                        newJob = this.Document.Connection.Jobs[newJob.ID];

                        // A cancelled update is swallowed and the workflow carries on with the
                        // reloaded job; every other exception is rethrown.
                        if (!(ex is Autodesk.Map.IM.Exception.OperationCanceledException))
                        {
                            throw;
                        }
                    }
                }
            }

            // set selected job
            if (!this.Document.Connection.Jobs.SetSelectedJob(newJob))
            {
                throw new InvalidJobException(Properties.Resources.ExceptionCouldNotSetSelectedJob);
            }

            //set workflow-size
            newJob.SetJobPerimeter();

            // Hides the workflow controls once the job has been created and selected.
            WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
        }

        #endregion

        #region Private Methods 


        /// <summary>
        /// Versucht einen Auftrag mit der angegebenen Leasezeit zu leasen.
        /// </summary>
        /// <param name="newJob">Der zu leasende Auftrag.</param>
        /// <param name="leaseTime">Die Dauer des Leases.</param>
        /// <returns>Gibt <see langword="true"/> zurück, wenn der Auftrag gelesed werden
        /// konnte und <see langword="false"/>, wenn das Leasen des Auftrages nicht
        /// funktioniert hat.</returns>
        /// <exception cref="InvalidJobException">Wenn die Leasezeit des 
        /// Aufrages falsch ist.</exception>
        private static bool LeaseJob(Job newJob, TimeSpan leaseTime)
        {
            // Returns true whenever Lease returns without throwing. A PrecisionTooSmallException
            // from the database layer becomes an InvalidJobException with the wrong-lease-time
            // message, and other exceptions pass through unchanged.
            try
            {
                newJob.Lease(leaseTime);
                return true;
            }
            catch (Autodesk.Map.IM.Exception.DbException.PrecisionTooSmallException)
            {
                throw new InvalidJobException(Properties.Resources.ExceptionWrongLeaseTime);
            }
        }

        /// <summary>
        /// Lists job templates as combo items, each with the template name as text and the template
        /// as Tag. For each template it counts how many of the current user's groups appear in the
        /// template's restriction list, and it leaves the template out only when that count equals
        /// the user's group count. For example, a user in groups A and B sees a template restricted
        /// to A (1 of 2) but not one restricted to A and B (2 of 2). A user with no groups gets 0
        /// of 0, so every template is left out.
        /// </summary>
        private ComboBoxData.DataItem[] GetJobTemplates()
        {
            List<ComboBoxData.DataItem> nameTypeItems = new List<ComboBoxData.DataItem>();

            foreach (JobTemplate jobTemplate in this.Document.Connection.JobTemplates)
            {
                int usergroupCount = 0;

                foreach (UserGroup usergroup in this.Document.Connection.TBSysConnection.SelectedUser.UserGroups)
                {
                    if (jobTemplate.UserGroupRestrictionList.ContainsUserGroup(usergroup))
                    {
                        usergroupCount++;
                    }
                }

                if (usergroupCount != this.Document.Connection.TBSysConnection.SelectedUser.UserGroups.Count)
                {
                    ComboBoxData.DataItem dataItem = new ComboBoxData.DataItem(jobTemplate.Name, jobTemplate);

                    nameTypeItems.Add(dataItem);
                }
            }

            return nameTypeItems.ToArray();
        }

        /// <summary>
        /// Handler for changes to the name; it only forwards to JobValidation.
        /// </summary>
        private void TextBoxDataObject_DataChanged(WorkflowData data, System.EventArgs e)
        {
            this.JobValidation();
        }

        /// <summary>
        /// Sets or clears the error message of the name box. A non-empty name is compared with ==
        /// against every job name, so the match is exact and case-sensitive. An empty name clears
        /// the error, because StartInteraction then generates a name.
        /// </summary>
        private void JobValidation()
        {
            TextBoxValidationData jobName = this.textBoxDataJobName;

            if (jobName != null && !this.dataIsChanging)
            {
                this.dataIsChanging = true;

                if (!string.IsNullOrEmpty(jobName.Content))
                {
                    string errorMessage = null;

                    foreach (Job job in this.Document.Connection.Jobs)
                    {
                        if (job.Name == jobName.Content)
                        {
                            errorMessage = Properties.Resources.ExceptionJobNameAlreadyExists;
                            break;
                        }
                    }

                    // errorMessage stays null when no job matched, which clears any earlier error.
                    jobName.ErrorMessage = errorMessage;
                }
                else
                {
                    jobName.ErrorMessage = null;
                }

                this.dataIsChanging = false;
            }
        }
        #endregion Private Methods

        #region Internal Classes

        /// <summary>
        /// Auftrag ist ungültig.
        /// </summary>
        [Serializable]
        public class InvalidJobException : LandCHDataException
        {
            /// <summary>
            /// Serialization constructor, which passes the stored state to the base exception.
            /// </summary>
            protected InvalidJobException(SerializationInfo info, StreamingContext context) : base(info, context) { }

            /// <summary>
            /// Every message is wrapped by ExceptionMessage before it reaches the base exception.
            /// </summary>
            internal InvalidJobException(string message) : base(ExceptionMessage(message)) { }

            private static string ExceptionMessage(string message)
            {
                // Inserts the given message into the ExceptionFormatStringInvalidJob resource
                // format, using the current culture.
                return string.Format(Properties.Resources.ExceptionFormatStringInvalidJob, message);
            }
        }

        #endregion Internal Classes
    }
}
