/*
 * Creates a job with one name and comment in each of several open documents, using a job template
 * chosen per document. Each document is wrapped in a JobCreatorDocument that carries its check
 * flag (UseDocument) and its chosen template (UsedJobTemplate). The template combo edits the
 * wrapper of the highlighted list item. Whenever a document is checked, or the name box is
 * validated, the name is checked against that document's TB_JOB table. The Create button is
 * enabled only with a non-empty name and at least one acceptable document. Create adds the job to
 * every checked document and makes it the selected job there.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Button = System.Windows.Forms.Button;
using Label = System.Windows.Forms.Label;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Interaction;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Workflows;

namespace BELDERIX.IM.CH.JobCreator
{
    public class CreateJobsForm: UserControl
    {        
        /// <summary>
        /// Supplies the active document, whose application's document list seeds the wrappers, plus
        /// the message box and the fly-in that hosts this control.
        /// </summary>
        private WorkflowSupport workflowSupport;
        /// <summary>
        /// One wrapper per application document. The wrappers hold the choices that Create later
        /// reads.
        /// </summary>
        private JobCreatorDocuments jobdocs;

        private IContainer components;
        private Label LblJobName;
        private TextBox TxtJobName;
        private Label LblJobComment;
        private RichTextBox TxtComment;
        private Button BtnCreate;
        private Button BtnExit;
        private CheckedListBox ChkLstDocuments;
        private Label LblDocuments;
        private Label LblTemplate;
        private ComboBox CmBJobTemplates;
        private GroupBox GrpBxJobSettings;
        private GroupBox GrpBxDocumentSettings;
        private CheckBox ChkBxDocuments;

        
        public CreateJobsForm(WorkflowSupport wfsupport)
        {
			InitializeComponent();
			// These handlers are wired before InitDocuments runs, so checking items during the
			// initial fill already goes through ChkLstDocuments_ItemCheck.
			this.ChkLstDocuments.SelectedIndexChanged += new EventHandler(this.ChkLstDocuments_SelectedIndexChanged);
			this.ChkLstDocuments.ItemCheck += new ItemCheckEventHandler(this.ChkLstDocuments_ItemCheck);
			this.CmBJobTemplates.SelectedIndexChanged += new EventHandler(this.CmBJobTemplates_SelectedIndexChanged);

            this.workflowSupport = wfsupport;
			// Built after workflowSupport is set because it reads the document list through it.
			// InitDocuments comes last because the ItemCheck handler it triggers relies on both.
			this.jobdocs = new JobCreatorDocuments(this.workflowSupport.Document.Application.Documents);
			this.InitDocuments();
			
        }

        #region Events

		/// <summary>
		/// Refills the template combo with the templates of the highlighted document that its user
		/// may see, and preselects the one already stored for it.
		/// </summary>
		private void ChkLstDocuments_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				this.CmBJobTemplates.Items.Clear();
				JobCreatorDocument doc = ((JobCreatorDocument)this.ChkLstDocuments.SelectedItem);
				foreach (JobTemplate jt in (MetaDataList<JobTemplate>)doc.Document.Connection.JobTemplates)
				{
					if (JobCreatorDocument.IsJobTemplateVisibleToUser(jt, doc.Document.Application.User))
					{
						this.CmBJobTemplates.Items.Add(jt);
						if (jt == doc.UsedJobTemplate)
						{
							// Selecting raises CmBJobTemplates_SelectedIndexChanged, but the
							// stored template equals jt, so nothing is written back.
							this.CmBJobTemplates.SelectedItem = jt;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure here shows the message and closes the whole panel.
				workflowSupport.Application.MessageBox(ex.Message);
				this.workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
			}
		}

        /// <summary>
        /// ItemCheck fires before the state changes. Unchecking clears UseDocument. Checking is
        /// refused when the name is already used in that document; otherwise the document gets a
        /// default template.
        /// </summary>
        private void ChkLstDocuments_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                JobCreatorDocument doc = (JobCreatorDocument)this.ChkLstDocuments.Items[e.Index];
                if (e.NewValue != CheckState.Checked)
                {

                    // The count still includes the item being unchecked, so 1 means the last
                    // checked document is going away.
                    if (this.ChkLstDocuments.CheckedItems.Count == 1)
                        this.BtnCreate.Enabled = false;

                    if (doc.UseDocument)
                        doc.UseDocument = false;
                    return;
                }

                //check jobname
                if (!this.IsJobNameValidInDocument(doc.Document) &&
                    this.TxtJobName.Text != "")
                {
                    doc.Document.Application.MessageBox(String.Format(Properties.Resources.MsgJobNameUsedInDocument, doc.Document.Name));
                    doc.UseDocument = false;
                    // Setting NewValue inside ItemCheck cancels the check, so the item stays
                    // unchecked.
                    e.NewValue = CheckState.Unchecked;
                    return;
                }

                // With an empty name the used-name test above cannot reject the item, but Create
                // stays off until a name is typed.
                if ((this.TxtJobName.Text != "") )
                {
                    this.BtnCreate.Enabled = true;

                }

                if (!doc.UseDocument)
                    doc.UseDocument = true;

                if (doc.UsedJobTemplate == null)
                {

                    // The first template visible to the document's user goes to the item being
                    // checked; the template list is updated only when that item is highlighted.
                    foreach (JobTemplate jt in (MetaDataList<JobTemplate>)doc.Document.Connection.JobTemplates)
                    {
                        if (JobCreatorDocument.IsJobTemplateVisibleToUser(jt, doc.Document.Application.User))
                        {
                            doc.UsedJobTemplate = jt;
                            break;
                        }
                    }
                    // The combo shows only the highlighted document's templates, so it is updated
                    // only when the item being checked is the highlighted one.
                    if (doc.UsedJobTemplate != null && doc == this.ChkLstDocuments.SelectedItem)
                        this.CmBJobTemplates.SelectedItem = doc.UsedJobTemplate;
                }


            }
            catch (Exception ex)
            {
                workflowSupport.Application.MessageBox(ex.Message);
                this.workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            }
        }

		/// <summary>
		/// Stores the template picked in the combo on the highlighted document's wrapper.
		/// </summary>
		private void CmBJobTemplates_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				JobTemplate jobtemplate = (JobTemplate)this.CmBJobTemplates.SelectedItem;
				JobCreatorDocument doc = (JobCreatorDocument)this.ChkLstDocuments.SelectedItem;
				// The comparison skips the write and the repaint when the combo is set to the
				// template the wrapper already holds, as happens when the list selection refills
				// it.
				if (doc.UsedJobTemplate != jobtemplate)
				{
					doc.UsedJobTemplate = jobtemplate;
					this.ChkLstDocuments.Refresh();
				}
			}
			catch (Exception ex)
			{
				workflowSupport.Application.MessageBox(ex.Message);
                this.workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            }
		}

        /// <summary>
        /// Cancelling keeps the focus in the name box while the name is already used in a checked
        /// document. An empty name or an empty selection is accepted.
        /// </summary>
        private void TxtJobName_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                e.Cancel = !this.JobNameInputIsValid();
            }
			catch (Exception ex)
			{
				workflowSupport.Application.MessageBox(ex.Message);
                this.workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            }
        }

        /// <summary>
        /// Checks every document where the name is still free and reports the others in a single
        /// message. Clearing the box unchecks everything and disables Create.
        /// </summary>
        private void ChkBxDocuments_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (ChkBxDocuments.Checked)
                {
                    String invalidNameInDocuments = "";

                    for (int i = 0; i <= this.ChkLstDocuments.Items.Count - 1; i++)
                    {
                        JobCreatorDocument doc = (JobCreatorDocument)this.ChkLstDocuments.Items[i];
                        // SetItemChecked raises ItemCheck, which sets UseDocument and a default
                        // template for the document.
                        if (this.IsJobNameValidInDocument(doc.Document))
                            this.ChkLstDocuments.SetItemChecked(i, true);

                        else
                        {
                            // Builds one line per rejected document, such as a newline followed by
                            // "- " and the document name, and the whole list fills the resource
                            // message once.
                            invalidNameInDocuments += Environment.NewLine + "- " + doc.Document.Name;
                        }
                    }

                    if (invalidNameInDocuments.Length > 0)
                    {
                        workflowSupport.Application.MessageBox(String.Format(Properties.Resources.MsgJobNameUsedInDocuments, invalidNameInDocuments));
                    }

                    // Create is enabled only if at least one document was accepted and a name is
                    // entered.
                    if (this.ChkLstDocuments.CheckedItems.Count > 0 &&
                        this.TxtJobName.Text != "")
                    {
                        BtnCreate.Enabled = true;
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
            catch (Exception ex)
            {
                workflowSupport.Application.MessageBox(ex.Message);
                this.workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            }

        }

        /// <summary>
        /// Creates the job in the checked documents in list order.
        /// </summary>
        private void BtnCreate_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

			try
			{
				foreach (JobCreatorDocument jcdoc in this.ChkLstDocuments.CheckedItems)
				{                    
                    // Each job is built on that document's own connection from the template chosen
                    // for it.
                    Job job = new Job(jcdoc.Document.Connection,jcdoc.UsedJobTemplate);
                    job.Name = this.TxtJobName.Text;
                    job.Commentary = this.TxtComment.Text;
                    jcdoc.Document.Connection.Jobs.AddJob(job); 
					jcdoc.Document.Connection.Jobs.SetSelectedJob(job);
                    
				}
				// The panel closes only when every checked document got its job.
				this.workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
			}
			catch (Exception ex)
			{
				// On error the loop stops. Documents handled earlier keep their new job, and the
				// panel stays open.
				workflowSupport.Application.MessageBox(ex.Message);
			}
            
            
            this.Cursor = Cursors.Default;

        }

        private void BtnExit_Click(object sender, EventArgs e)
        {
            this.workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
        }

        #endregion
        
        #region Functions

        /// <summary>
        /// Adds each wrapper and restores its check mark from UseDocument.
        /// </summary>
        private void InitDocuments()
        {
            foreach (JobCreatorDocument doc in this.jobdocs) 
            {
                int i = this.ChkLstDocuments.Items.Add(doc);
                // Only a change of state raises ItemCheck, so only true values run the handler.
                // With the name box still empty, that just marks the document as used and assigns
                // its default template.
                this.ChkLstDocuments.SetItemChecked(i, doc.UseDocument);

            }
        
        }

        /// <summary>
        /// Asks the document's own database whether a job with the typed name already exists.
        /// </summary>
        private bool IsJobNameValidInDocument(Document doc)
        {
            Command cmd = ((Autodesk.Map.IM.Data.Provider.Connection)doc.Connection).CreateCommand();

            // Uses Oracle's nvl and dual. The subquery gives 0 when a row has that name and null
            // otherwise, which nvl turns into 1. For example, a name already in TB_JOB returns 0,
            // and a new name returns 1.
            cmd.CommandText = "select nvl((select 0 from TB_JOB where NAME = :name),1) from dual";
            cmd.Parameters.Add(new DataParameter("name", DbDataType.V255 , this.TxtJobName.Text, System.Data.ParameterDirection.Input));
            // The scalar is compared as text, so "0" means the name is taken and the method
            // returns false.
            if (cmd.ExecuteScalar().ToString() == "0")
                return false;
            
            return true;
        }

        /// <summary>
        /// Used by the Validating handler. It sets Create's state as a side effect, and returns
        /// false only when the name is taken in at least one checked document.
        /// </summary>
        private bool JobNameInputIsValid()
        {
            //check for valid jobname
            if (this.TxtJobName.Text == "")
            {
                // Nothing to validate yet, so focus may leave, but Create stays disabled.
                BtnCreate.Enabled = false;
                return true;
            }

            if (this.ChkLstDocuments.CheckedItems.Count == 0)
            {
                BtnCreate.Enabled = false;
                return true;
            }

            // Here the resource text is a plain prefix and the rejected document names are
            // appended to it.
            string invalidNameInDocuments = Properties.Resources.MsgJobNameUsedInDocuments;
            bool breturn = false;

            foreach (JobCreatorDocument doc in this.ChkLstDocuments.CheckedItems)
            {
                if (!IsJobNameValidInDocument(doc.Document))
                {
                    invalidNameInDocuments += Environment.NewLine + "- " + doc.Document.Name;
                    breturn = true;
                }
            }

            if (breturn)
            {
                workflowSupport.Document.Application.MessageBox(invalidNameInDocuments);
                BtnCreate.Enabled = false;
                return false;
            }

            BtnCreate.Enabled = true;
            return true;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text and layout come from the form's resources. Only the name box, the select-all box
        /// and the buttons are wired here; the list and combo handlers are added in the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CreateJobsForm));
            this.LblJobName = new Label();
            this.TxtJobName = new TextBox();
            this.LblJobComment = new Label();
            this.TxtComment = new RichTextBox();
            this.BtnCreate = new Button();
            this.BtnExit = new Button();
            this.ChkLstDocuments = new CheckedListBox();
            this.LblDocuments = new Label();
            this.LblTemplate = new Label();
            this.CmBJobTemplates = new ComboBox();
            this.GrpBxJobSettings = new GroupBox();
            this.GrpBxDocumentSettings = new GroupBox();
            this.ChkBxDocuments = new CheckBox();
            this.GrpBxJobSettings.SuspendLayout();
            this.GrpBxDocumentSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // LblJobName
            // 
            resources.ApplyResources(this.LblJobName, "LblJobName");
            this.LblJobName.Name = "LblJobName";
            // 
            // TxtJobName
            // 
            resources.ApplyResources(this.TxtJobName, "TxtJobName");
            this.TxtJobName.Name = "TxtJobName";
            this.TxtJobName.Validating += new CancelEventHandler(this.TxtJobName_Validating);
            // 
            // LblJobComment
            // 
            resources.ApplyResources(this.LblJobComment, "LblJobComment");
            this.LblJobComment.Name = "LblJobComment";
            // 
            // TxtComment
            // 
            resources.ApplyResources(this.TxtComment, "TxtComment");
            this.TxtComment.Name = "TxtComment";
            // 
            // BtnCreate
            // 
            resources.ApplyResources(this.BtnCreate, "BtnCreate");
            this.BtnCreate.Name = "BtnCreate";
            this.BtnCreate.UseVisualStyleBackColor = true;
            this.BtnCreate.Click += new EventHandler(this.BtnCreate_Click);
            // 
            // BtnExit
            // 
            resources.ApplyResources(this.BtnExit, "BtnExit");
            this.BtnExit.Name = "BtnExit";
            this.BtnExit.UseVisualStyleBackColor = true;
            this.BtnExit.Click += new EventHandler(this.BtnExit_Click);
            // 
            // ChkLstDocuments
            // 
            resources.ApplyResources(this.ChkLstDocuments, "ChkLstDocuments");
            this.ChkLstDocuments.FormattingEnabled = true;
            this.ChkLstDocuments.Name = "ChkLstDocuments";
            // 
            // LblDocuments
            // 
            resources.ApplyResources(this.LblDocuments, "LblDocuments");
            this.LblDocuments.Name = "LblDocuments";
            // 
            // LblTemplate
            // 
            resources.ApplyResources(this.LblTemplate, "LblTemplate");
            this.LblTemplate.Name = "LblTemplate";
            // 
            // CmBJobTemplates
            // 
            resources.ApplyResources(this.CmBJobTemplates, "CmBJobTemplates");
            this.CmBJobTemplates.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmBJobTemplates.FormattingEnabled = true;
            this.CmBJobTemplates.Name = "CmBJobTemplates";
            // 
            // GrpBxJobSettings
            // 
            resources.ApplyResources(this.GrpBxJobSettings, "GrpBxJobSettings");
            this.GrpBxJobSettings.Controls.Add(this.TxtJobName);
            this.GrpBxJobSettings.Controls.Add(this.LblJobName);
            this.GrpBxJobSettings.Controls.Add(this.LblJobComment);
            this.GrpBxJobSettings.Controls.Add(this.TxtComment);
            this.GrpBxJobSettings.Name = "GrpBxJobSettings";
            this.GrpBxJobSettings.TabStop = false;
            // 
            // GrpBxDocumentSettings
            // 
            resources.ApplyResources(this.GrpBxDocumentSettings, "GrpBxDocumentSettings");
            this.GrpBxDocumentSettings.Controls.Add(this.ChkBxDocuments);
            this.GrpBxDocumentSettings.Controls.Add(this.LblDocuments);
            this.GrpBxDocumentSettings.Controls.Add(this.ChkLstDocuments);
            this.GrpBxDocumentSettings.Controls.Add(this.CmBJobTemplates);
            this.GrpBxDocumentSettings.Controls.Add(this.LblTemplate);
            this.GrpBxDocumentSettings.Name = "GrpBxDocumentSettings";
            this.GrpBxDocumentSettings.TabStop = false;
            // 
            // ChkBxDocuments
            // 
            resources.ApplyResources(this.ChkBxDocuments, "ChkBxDocuments");
            this.ChkBxDocuments.Name = "ChkBxDocuments";
            this.ChkBxDocuments.UseVisualStyleBackColor = true;
            this.ChkBxDocuments.CheckedChanged += new EventHandler(this.ChkBxDocuments_CheckedChanged);
            // 
            // CreateJobsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.GrpBxDocumentSettings);
            this.Controls.Add(this.GrpBxJobSettings);
            this.Controls.Add(this.BtnExit);
            this.Controls.Add(this.BtnCreate);
            this.Name = "CreateJobsForm";
            this.GrpBxJobSettings.ResumeLayout(false);
            this.GrpBxJobSettings.PerformLayout();
            this.GrpBxDocumentSettings.ResumeLayout(false);
            this.GrpBxDocumentSettings.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
