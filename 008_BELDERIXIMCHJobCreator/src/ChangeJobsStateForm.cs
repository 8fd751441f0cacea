/*
 * Shows the job selected in the active document and the job states it can reach, and moves that
 * job to a chosen state in every open document whose selected job has the same name. Picking a
 * state in the combo box stores it in TargetJobState and updates the document list. The list holds
 * only documents where that state's ID is reachable. On Change, each checked document gets a
 * password table for its protected transitions and then changes state. Afterwards the form reloads
 * the states from the active document and closes the panel when none are left.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Button = System.Windows.Forms.Button;
using Label = System.Windows.Forms.Label;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Interaction;

namespace BELDERIX.IM.CH.JobCreator
{
    public class ChangeJobsStateForm : UserControl
    {
        /// <summary>
        /// Supplies the active document, whose selected job sets the job name and the state list,
        /// plus the application's document list, its message box and the fly-in that hosts this
        /// control.
        /// </summary>
        private WorkflowSupport workflowSupport;
        /// <summary>
        /// Taken from the active document's connection. Other documents are matched against it by
        /// ID, because each connection has its own JobState objects.
        /// </summary>
        private JobState TargetJobState;

        private IContainer components;
        private Label LblJobname;
        private Label LblJobStates;
        private ComboBox CmBxJobStates;
        private Label LblDocuments;
        private CheckedListBox ChkLstDocuments;
        private Button BtnChange;
        private Button BtnExit;
        private CheckBox ChkBxDocuments;
        private TextBox TxtJobname;

        /// <summary>
        /// InitControls runs after workflowSupport is assigned because it reads the active
        /// document's selected job. Its selection of the first state also fills the document list.
        /// </summary>
        public ChangeJobsStateForm(WorkflowSupport wfsupport)
        {
			InitializeComponent();
			this.workflowSupport = wfsupport;
			this.InitControls();
            // Set after InitControls so the list is already filled. The CheckedChanged handler
            // then checks every listed document and enables Change.
            this.ChkBxDocuments.Checked = true;
        }

        #region Events

        /// <summary>
        /// Resolves the chosen name back to a JobState of the active document's selected job, then
        /// adds or removes documents to match the new target.
        /// </summary>
        private void CmBxJobStates_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool isvalid = false;
            foreach(JobState js in this.workflowSupport.Document.Connection.Jobs.Selected.ReachableJobStates)
            {
                // The combo holds only names, so the match is by name. If two reachable states
                // share a name, the last one found wins.
                if (js.Name == this.CmBxJobStates.SelectedItem.ToString())
                {
                    this.TargetJobState = js;
                    isvalid = true;
                }
            }

            if (!isvalid)
                this.TargetJobState = null;

            // Adds newly valid documents and removes ones that are no longer valid. It does not
            // clear the list, so the check marks of documents that stay valid are kept.
            this.AddDocumentsToList();

        }

        /// <summary>
        /// ItemCheck fires before the item's check state changes, so CheckedItems still shows the
        /// old state here.
        /// </summary>
        private void ChkLstDocuments_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.NewValue == CheckState.Checked)
            {
                this.BtnChange.Enabled = true; 
                return;
            }

            // The count still includes the item being unchecked, so a count of 1 means the last
            // checked document is being cleared.
            if(this.ChkLstDocuments.CheckedItems.Count == 1)
                this.BtnChange.Enabled = false;
        }

        private void ChkBxDocuments_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ChkBxDocuments.Checked)
            {
                // Each SetItemChecked that changes a state also raises ItemCheck. Change is set
                // explicitly afterwards so the result does not depend on those calls.
                for (int i = 0; i <= this.ChkLstDocuments.Items.Count - 1; i ++)
                {   
                    this.ChkLstDocuments.SetItemChecked(i,true);
                }
                this.BtnChange.Enabled = true;
            }
            else
            {
                for (int i = 0; i <= this.ChkLstDocuments.Items.Count - 1; i++)
                {
                    this.ChkLstDocuments.SetItemChecked(i,false);
                }
                this.BtnChange.Enabled = false;
            }
        }

        /// <summary>
        /// Applies TargetJobState to every checked document in turn, asking for a password for each
        /// protected transition, then reloads the form from the active document.
        /// </summary>
        private void BtnChange_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            ProgressBarTask pbt = new ProgressBarTask();
            pbt.ShowCancelButton = false;
            // Max is the number of checked documents, but the bar only steps for documents that
            // are actually changed, so it can stop short of Max.
            pbt.Max = this.ChkLstDocuments.CheckedItems.Count;
            pbt.Run();
            try
            {
                foreach (Document doc in this.ChkLstDocuments.CheckedItems)
                {                    
                    // Validity is checked again here because a document's selected job may have
                    // changed since the list was built.
                    if (this.IsDocumentValid(doc))
                    {
                        JobState js = null; 
                        // Finds this connection's own JobState object with the target's ID, since
                        // ChangeState is called on this document's job.
                        foreach (JobState tjs in doc.Connection.Jobs.Selected.ReachableJobStates)
                        {
                            if (tjs.ID == this.TargetJobState.ID)
                                js = tjs;
                        }
                        if (js != null)
                        {
                            ICollection jsts = doc.Connection.Jobs.Selected.GetPasswordProtectedJobStateTransitions(js);

                            //prepare password hashtable
                            Hashtable hshPasswords = new Hashtable();
                            foreach (JobStateTransition jst in jsts)
                            {
                                string passwd = "";
                                // Transitions without protection still go into the table, with an
                                // empty password.
                                if (jst.PasswordProtected)
                                {
                                    string msg = string.Format(Properties.Resources.MsgEnterPasswordForJobStateChange, jst.PredecessorState.Name, jst.SuccessorState.Name, doc.Name);
                                    PWInputBox ibox = new PWInputBox(Properties.Resources.TitleChangeJobState, msg);
                                    if (ibox.ShowDialog() == DialogResult.OK)
                                    {
                                        passwd = ibox.Password;
                                    }
                                    else
                                    {
                                        //abort
                                        throw new Exception(Properties.Resources.MsgOperationCanceledByUser);
                                    }
                                }
                                hshPasswords.Add(jst, passwd);
                            }

                            pbt.Status = string.Format(Properties.Resources.MsgChangingJobStateProgressBar, js.Name, doc.Name);
                            pbt.PerformStep();
                            // The table is keyed by JobStateTransition, with the password the user
                            // typed or an empty string as the value.
                            doc.Connection.Jobs.Selected.ChangeState(js, hshPasswords);
                        }                        
                    }
                }
                
            }
            catch (Exception ex)
            {
                this.workflowSupport.Application.MessageBox(ex.Message);
            }

            // Runs whether the loop finished or was aborted, so the progress bar and cursor are
            // always reset.
            pbt.Done();
            this.Cursor = Cursors.Default;
            // Reloads the states reachable from the active document's job's new state. Selecting
            // the first one retargets and updates the document list.
            this.InitControls();
            // An empty combo means the job can reach no further state, so the panel is closed.
            if (this.CmBxJobStates.Items.Count == 0)
            {
                this.workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            }
        }

        private void BtnExit_Click(object sender, EventArgs e)
        {
            this.workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
        }

        #endregion

        #region Functions

        /// <summary>
        /// Shows the active document's selected job name and fills the combo with the names of the
        /// states reachable from it.
        /// </summary>
        private void InitControls()
        {
            this.TxtJobname.Text = this.workflowSupport.Document.Connection.Jobs.Selected.Name;
            this.CmBxJobStates.Items.Clear();
            foreach (JobState js in this.workflowSupport.Document.Connection.Jobs.Selected.ReachableJobStates)
            {
                this.CmBxJobStates.Items.Add(js.Name);
            }

            if (CmBxJobStates.Items.Count > 0)
            {
                // The Clear above resets the selection, so setting index 0 raises
                // SelectedIndexChanged, which sets TargetJobState and updates the document list.
                this.CmBxJobStates.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Walks all application documents and keeps the list in line with IsDocumentValid, without
        /// duplicating entries.
        /// </summary>
        private void AddDocumentsToList()
        {
            foreach (Document doc in this.workflowSupport.Application.Documents)
            {
                bool addDocument = this.IsDocumentValid(doc);
                if (addDocument && !this.ChkLstDocuments.Items.Contains(doc))
                {
                    this.ChkLstDocuments.Items.Add(doc);
                    
                }
                else if (!addDocument && this.ChkLstDocuments.Items.Contains(doc))
                {
                    this.ChkLstDocuments.Items.Remove(doc);
                }
            }            
        }

        /// <summary>
        /// A document qualifies when its selected job has the name shown in TxtJobname and the
        /// target state's ID is among that job's reachable states. For example, a job with the same
        /// name that can only reach other states is excluded.
        /// </summary>
        private bool IsDocumentValid(Document doc)
        {
            if (doc.Connection.Jobs.Selected == null || doc.Connection.Jobs.Selected.Name != this.TxtJobname.Text)
                return false;
            else
            {
                foreach (JobState js in doc.Connection.Jobs.Selected.ReachableJobStates)
                {
                    if (js.ID == this.TargetJobState.ID)
                        return true;
                }
            }
            return false;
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
        /// Text and layout come from the form's resources. The handlers for the combo, the list,
        /// the select-all box and both buttons are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChangeJobsStateForm));
            this.LblJobname = new Label();
            this.LblJobStates = new Label();
            this.CmBxJobStates = new ComboBox();
            this.LblDocuments = new Label();
            this.ChkLstDocuments = new CheckedListBox();
            this.BtnChange = new Button();
            this.BtnExit = new Button();
            this.ChkBxDocuments = new CheckBox();
            this.TxtJobname = new TextBox();
            this.SuspendLayout();
            // 
            // LblJobname
            // 
            resources.ApplyResources(this.LblJobname, "LblJobname");
            this.LblJobname.Name = "LblJobname";
            // 
            // LblJobStates
            // 
            resources.ApplyResources(this.LblJobStates, "LblJobStates");
            this.LblJobStates.Name = "LblJobStates";
            // 
            // CmBxJobStates
            // 
            resources.ApplyResources(this.CmBxJobStates, "CmBxJobStates");
            this.CmBxJobStates.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmBxJobStates.FormattingEnabled = true;
            this.CmBxJobStates.Name = "CmBxJobStates";
            this.CmBxJobStates.SelectedIndexChanged += new EventHandler(this.CmBxJobStates_SelectedIndexChanged);
            // 
            // LblDocuments
            // 
            resources.ApplyResources(this.LblDocuments, "LblDocuments");
            this.LblDocuments.Name = "LblDocuments";
            // 
            // ChkLstDocuments
            // 
            resources.ApplyResources(this.ChkLstDocuments, "ChkLstDocuments");
            this.ChkLstDocuments.FormattingEnabled = true;
            this.ChkLstDocuments.Name = "ChkLstDocuments";
            this.ChkLstDocuments.ItemCheck += new ItemCheckEventHandler(this.ChkLstDocuments_ItemCheck);
            // 
            // BtnChange
            // 
            resources.ApplyResources(this.BtnChange, "BtnChange");
            this.BtnChange.Name = "BtnChange";
            this.BtnChange.UseVisualStyleBackColor = true;
            this.BtnChange.Click += new EventHandler(this.BtnChange_Click);
            // 
            // BtnExit
            // 
            resources.ApplyResources(this.BtnExit, "BtnExit");
            this.BtnExit.Name = "BtnExit";
            this.BtnExit.UseVisualStyleBackColor = true;
            this.BtnExit.Click += new EventHandler(this.BtnExit_Click);
            // 
            // ChkBxDocuments
            // 
            resources.ApplyResources(this.ChkBxDocuments, "ChkBxDocuments");
            this.ChkBxDocuments.Name = "ChkBxDocuments";
            this.ChkBxDocuments.UseVisualStyleBackColor = true;
            this.ChkBxDocuments.CheckedChanged += new EventHandler(this.ChkBxDocuments_CheckedChanged);
            // 
            // TxtJobname
            // 
            resources.ApplyResources(this.TxtJobname, "TxtJobname");
            this.TxtJobname.Name = "TxtJobname";
            this.TxtJobname.ReadOnly = true;
            // 
            // ChangeJobsStateForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.TxtJobname);
            this.Controls.Add(this.ChkBxDocuments);
            this.Controls.Add(this.BtnExit);
            this.Controls.Add(this.BtnChange);
            this.Controls.Add(this.ChkLstDocuments);
            this.Controls.Add(this.LblDocuments);
            this.Controls.Add(this.CmBxJobStates);
            this.Controls.Add(this.LblJobStates);
            this.Controls.Add(this.LblJobname);
            this.Name = "ChangeJobsStateForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
