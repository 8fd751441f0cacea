/*
 * Hosts a flyout panel in which the user names a new job, adds a comment, ticks the open
 * job-enabled documents the job should be created in and picks a job template per document. The
 * list items are JobCreatorDocument objects, whose property setters persist the tick and the
 * template, so the check and combo handlers here only assign those properties. Every tick,
 * tick-all and name validation runs a query per document against TB_JOB so the same job name is
 * not created twice there. BtnCreate is enabled only while a name is entered and at least one
 * document is ticked. Handlers show exceptions in a message box and close the panel.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Data.Sys;
using AcMapThemeUtilMgd;
using System.Linq;
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;

namespace BELDERIX.IM.JobTools.JobCreator
{
    public partial class CreateJobsForm : UserControl, IThemeChange
    {
        /// <summary>
        /// Supplies the active document, the application message box and the workflow flyout that
        /// this panel is shown in and closed through.
        /// </summary>
        private WorkflowSupport workflowSupport;
        /// <summary>
        /// InitDocuments fills ChkLstDocuments with these objects, and every handler casts list
        /// items back to JobCreatorDocument.
        /// </summary>
        private JobCreatorDocuments jobdocs;

        public CreateJobsForm(WorkflowSupport wfsupport)
        {
            #region Theming

            // UpdateTheme applies these colours again further down, together with the themed child
            // controls.
            BackColor = AcMapCurrentTheme.PaletteTabBackgroundColor;
            ForeColor = AcMapCurrentTheme.ControlTextColor;

            #endregion

            InitializeComponent();

            #region Events

            // Attached after InitializeComponent because the controls exist only once it has run;
            // the designer wires only the Validating, Click and CheckedChanged handlers.
            this.ChkLstDocuments.SelectedIndexChanged += 
                new EventHandler(ChkLstDocuments_SelectedIndexChanged);
            this.ChkLstDocuments.ItemCheck +=
                new ItemCheckEventHandler(ChkLstDocuments_ItemCheck);
            this.CmBJobTemplates.SelectedIndexChanged +=
                new EventHandler(CmBJobTemplates_SelectedIndexChanged);

            #endregion

            #region Init

            // Must be assigned before InitDocuments, because restoring saved ticks there runs
            // ChkLstDocuments_ItemCheck, whose error path uses workflowSupport.
            workflowSupport = wfsupport;
            jobdocs = new JobCreatorDocuments(workflowSupport.Document.ApplicationObject.Documents);
            // Subscribes this control to theme changes; BtnExit_Click removes the subscription
            // again.
            Register();
            UpdateTheme();
            InitDocuments();

            #endregion
        }

        /// <summary>
        /// Rebuilds the template combo for the highlighted document from that document's own
        /// connection, listing only templates visible to the current user and preselecting the one
        /// stored on the document. Selecting it runs CmBJobTemplates_SelectedIndexChanged, which
        /// finds the same template already stored and writes nothing.
        /// </summary>
        void ChkLstDocuments_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                CmBJobTemplates.Items.Clear();
                JobCreatorDocument selected_jobdoc = (JobCreatorDocument)
                    this.ChkLstDocuments.SelectedItem;

                foreach (JobTemplate template in selected_jobdoc.Document.Connection.JobTemplates)
                {
                    if (JobCreatorDocument.IsJobTemplateVisibleToUser(
                            template, selected_jobdoc.Document.ApplicationObject.User))
                    {
                        this.CmBJobTemplates.Items.Add(template);
                        if (template == selected_jobdoc.UsedJobTemplate)
                        {
                            this.CmBJobTemplates.SelectedItem = template;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                workflowSupport.Application.MessageBox(exc.Message);
                workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            }
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so CheckedItems still holds the old set,
        /// and assigning e.NewValue changes the pending state.
        /// </summary>
        void ChkLstDocuments_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                JobCreatorDocument item = (JobCreatorDocument)this.ChkLstDocuments.Items[e.Index];

                if (e.NewValue != CheckState.Checked)
                {
                    // A count of 1 here means the item being unchecked is the last ticked
                    // document, leaving nothing to create a job in.
                    if (this.ChkLstDocuments.CheckedItems.Count == 1)
                    {
                        this.BtnCreate.Enabled = false;
                    }
                    // UseDocument writes a document setting on every assignment, so it is assigned
                    // only when the value actually changes.
                    if (item.UseDocument)
                    {
                        item.UseDocument = false;
                    }
                    return;
                }

                // The query runs even for an empty name, being the left operand, but its result
                // only blocks the tick once a name has been typed; a used name reverts the pending
                // tick and names the clashing document.
                if (!IsJobNameValidInDocument(item.Document) && this.TxtJobName.Text != "")
                {
                    item.Document.ApplicationObject.MessageBox(string.Format(Properties.Resources.MsgJobNameUsedInDocument, item.Document.Name));
                    e.NewValue = CheckState.Unchecked;
                    item.UseDocument = false;
                    return;
                }

                // Aktiver Button, wenn Jobname OK ist
                if (this.TxtJobName.Text != "")
                {
                    this.BtnCreate.Enabled = true;
                }
                if (!item.UseDocument)
                {
                    item.UseDocument = true;
                }
                // The first template visible to the user in the checked document's own connection
                // is stored on that document. The combo follows when it is the selected document.
                if (item.UsedJobTemplate == null)
                {
                    foreach (JobTemplate template in item.Document.Connection.JobTemplates)
                    {
                        if (JobCreatorDocument.IsJobTemplateVisibleToUser(
                                template, item.Document.ApplicationObject.User))
                        {
                            item.UsedJobTemplate = template;
                            if (item == this.ChkLstDocuments.SelectedItem)
                            {
                                this.CmBJobTemplates.SelectedItem = template;
                            }
                            // Refresh repaints the list so the item text, which ToString builds
                            // from document and template name, shows the new template.
                            this.ChkLstDocuments.Refresh();
                            break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                workflowSupport.Application.MessageBox(exc.Message);
                workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            }
        }

        /// <summary>
        /// Stores the chosen template on the highlighted document, which persists it as that
        /// document's setting. The comparison skips the write and repaint when the combo is only
        /// being synced to the already stored template.
        /// </summary>
        void CmBJobTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                JobTemplate item = (JobTemplate)this.CmBJobTemplates.SelectedItem;
                JobCreatorDocument selected_jobdoc = (JobCreatorDocument)
                    this.ChkLstDocuments.SelectedItem;
                if (selected_jobdoc.UsedJobTemplate != item)
                {
                    selected_jobdoc.UsedJobTemplate = item;
                    this.ChkLstDocuments.Refresh();
                }
            }
            catch (Exception exc)
            {
                workflowSupport.Application.MessageBox(exc.Message);
                workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            }
        }

        /// <summary>
        /// Cancelling keeps focus in the name box while the name is already used in a ticked
        /// document; JobNameInputIsValid also updates BtnCreate.
        /// </summary>
        private void TxtJobName_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                e.Cancel = !JobNameInputIsValid();
            }
            catch (Exception exc)
            {
                workflowSupport.Application.MessageBox(exc.Message);
                workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            }
        }

        /// <summary>
        /// Ticking the box ticks every document where the name is free and reports the rest in one
        /// message; unticking it clears every tick and disables BtnCreate. Each SetItemChecked goes
        /// through ChkLstDocuments_ItemCheck, which persists UseDocument and assigns a default
        /// template.
        /// </summary>
        private void ChkBxDocuments_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.ChkBxDocuments.Checked)
                {
                    string errormessage = "";
                    for (int i = 0; i <= this.ChkLstDocuments.Items.Count - 1; i++)
                    {
                        JobCreatorDocument item = (JobCreatorDocument)this.ChkLstDocuments.Items[i];
                        if (IsJobNameValidInDocument(item.Document))
                        {
                            this.ChkLstDocuments.SetItemChecked(i, true);
                        }
                        else
                        {
                            // Builds one line per blocked document, so blocked documents A and B
                            // give a newline, "- A", a newline and "- B" for the resource message.
                            errormessage += Environment.NewLine + "- " + item.Document.Name;
                        }
                    }
                    if (errormessage.Length > 0)
                    {
                        workflowSupport.Application.MessageBox(
                            String.Format(Properties.Resources.MsgJobNameUsedInDocuments, errormessage));
                    }
                    if (this.ChkLstDocuments.CheckedItems.Count > 0 && this.TxtJobName.Text != "")
                    {
                        this.BtnCreate.Enabled = true;
                    }
                }
                else
                {
                    for (int i = 0; i <= this.ChkLstDocuments.Items.Count - 1; i++)
                    {
                        this.ChkLstDocuments.SetItemChecked(i, false);
                    }
                    this.BtnCreate.Enabled = false;
                }
            }
            catch (Exception exc)
            {
                workflowSupport.Application.MessageBox(exc.Message);
                workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            }
        }

        /// <summary>
        /// Creates one job per ticked document in that document's own connection from the template
        /// stored on it, with the same name and comment for all, and makes it the selected job
        /// there. The panel closes only after the loop finishes; an exception stops the loop at
        /// that document, keeps jobs already added to earlier documents and leaves the panel open.
        /// </summary>
        private void BtnCreate_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                foreach (JobCreatorDocument item in this.ChkLstDocuments.CheckedItems)
                {
                    Job newjob = new Job(item.Document.Connection, item.UsedJobTemplate);
                    newjob.Name = this.TxtJobName.Text;
                    newjob.Commentary = this.TxtComment.Text;

                    item.Document.Connection.Jobs.AddJob(newjob);
                    item.Document.Connection.Jobs.SetSelectedJob(newjob);
                }

                workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            }
            catch (Exception exc)
            {
                workflowSupport.Application.MessageBox(exc.Message);
            }
            // Placed after the try/catch so the normal cursor returns on both outcomes.
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Ends the theme subscription made in the constructor before the panel closes.
        /// </summary>
        private void BtnExit_Click(object sender, EventArgs e)
        {
            Unregister();
            workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
        }

        /// <summary>
        /// Adds documents in the order jobdocs yields them and restores each saved tick. Restoring
        /// a tick runs ChkLstDocuments_ItemCheck while the name box is still empty, so the name
        /// check cannot block it, and a ticked document without a stored template gets the first
        /// visible one.
        /// </summary>
        private void InitDocuments()
        {
            foreach (JobCreatorDocument doc in jobdocs)
            {
                int index = this.ChkLstDocuments.Items.Add(doc);
                this.ChkLstDocuments.SetItemChecked(index, doc.UseDocument);
            }
        }

        /// <summary>
        /// Returns false when TB_JOB in the document's connection already has a job with the typed
        /// name. The inner select yields 0 for a matching row and NVL turns an empty result into 1,
        /// so a present name gives "0" and false, an absent one "1" and true. The name is sent as a
        /// bind parameter.
        /// </summary>
        private bool IsJobNameValidInDocument(Document doc)
        {
            // Sicherstellen, dass der Jobname noch nicht verwendet wird
            Command cmd = doc.Connection.CreateCommand();
            cmd.CommandText = "select nvl((select 0 from TB_JOB where NAME = :name),1) from dual";
            cmd.Parameters.Add(new DataParameter("name",
                DbDataType.VarChar, this.TxtJobName.Text, ParameterDirection.Input));
            if (cmd.ExecuteScalar().ToString() == "0")
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Decides whether the name box may lose focus and sets BtnCreate to match. An empty name
        /// or no ticked document only disables the button and still returns true so the user can
        /// move on; a name used in any ticked document shows one message listing those documents,
        /// disables the button and returns false.
        /// </summary>
        private bool JobNameInputIsValid()
        {
            if (this.TxtJobName.Text == "")
            {
                this.BtnCreate.Enabled = false;
                return true;
            }
            if (this.ChkLstDocuments.CheckedItems.Count == 0)
            {
                this.BtnCreate.Enabled = false;
                return true;
            }

            string errormessage = "";
            bool nameUsed = false;
            foreach (JobCreatorDocument item in this.ChkLstDocuments.CheckedItems)
            {
                if (!IsJobNameValidInDocument(item.Document))
                {
                    errormessage += Environment.NewLine + "- " + item.Document.Name;
                    nameUsed = true;
                }
            }
            if (nameUsed)
            {
                workflowSupport.Document.ApplicationObject.MessageBox(
                    String.Format(Properties.Resources.MsgJobNameUsedInDocuments, errormessage));
                this.BtnCreate.Enabled = false;
                return false;
            }

            this.BtnCreate.Enabled = true;
            return true;
        }

        /// <summary>
        /// Register and Unregister add and remove this control at the shared theme reactor;
        /// OnThemeChanged reapplies the colours through UpdateTheme.
        /// </summary>
        public void Register()
        {
            AcMapThemeSingleton<AcMapThemeReactor>.Instance.AddSubscriber(this);
        }
        public void Unregister()
        {
            AcMapThemeSingleton<AcMapThemeReactor>.Instance.RemoveSubscriber(this);
        }
        public void OnThemeChanged()
        {
            UpdateTheme();
        }

        /// <summary>
        /// TxtComment is a plain RichTextBox, so it copies colour and border from TxtJobName, which
        /// must be themed first for the copy to pick up the current theme.
        /// </summary>
        private void UpdateTheme()
        {
            #region Theming

            BackColor = AcMapCurrentTheme.PaletteTabBackgroundColor;
            ForeColor = AcMapCurrentTheme.ControlTextColor;

            TxtJobName.SetThemeColor();
            BtnCreate.SetThemeColor();
            BtnExit.SetThemeColor();
            CmBJobTemplates.BackColor = AcMapCurrentTheme.PaletteTabBackgroundColor;
            CmBJobTemplates.ForeColor = AcMapCurrentTheme.ControlTextColor;

            //set theme for txtcomment
            TxtComment.ForeColor = this.TxtJobName.ForeColor;
            TxtComment.BackColor = this.TxtJobName.BackColor;
            TxtComment.BorderStyle = this.TxtJobName.BorderStyle;

            #endregion
        }
    }
}
