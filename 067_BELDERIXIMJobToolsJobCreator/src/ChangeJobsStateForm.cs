/*
 * Provides a themed panel that moves the selected job of the workflow's document to a chosen
 * reachable job state, and can apply the same change to other open documents whose selected job
 * has the same name and can reach that state. The constructor builds the controls and fills the
 * state combo, and the combo's change handler then sets TargetJobState and refreshes the document
 * list. The change button walks the checked documents, asks for passwords on protected transitions
 * and calls ChangeState for each, then reloads the controls. The panel subscribes to theme changes
 * at construction and unsubscribes when Exit is clicked.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using AcMapThemeUtilMgd;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Forms.Interaction;
using Autodesk.Map.IM.Data.Jobs3;
using BELDERIX.IM.JobTools.JobCreator.Properties;

namespace BELDERIX.IM.JobTools.JobCreator
{
    public class ChangeJobsStateForm : UserControl, IThemeChange
    {
        private WorkflowSupport workflowSupport;
        /// <summary>
        /// State picked in the combo, looked up by name among the workflow document's reachable
        /// states. Other documents are matched against its ID, not its name.
        /// </summary>
        private JobState TargetJobState;

        private IContainer components;
        private AcMapThemedLabel LblJobname;
        private AcMapThemedLabel LblJobStates;
        private ComboBox CmBxJobStates;
        private AcMapThemedLabel LblDocuments;
        private CheckedListBox ChkLstDocuments;
        private AcMapThemedButton BtnChange;
        private AcMapThemedButton BtnExit;
        private AcmapThemedCheckBox ChkBxDocuments;
        private AcMapThemedTextBox TxtJobname;

        public ChangeJobsStateForm(WorkflowSupport wfsupport)
        {
            BackColor = AcMapCurrentTheme.PaletteTabBackgroundColor;
            ForeColor = AcMapCurrentTheme.ControlTextColor;
            // Must run before InitControls, which reads TxtJobname and the combo created here.
            InitializeComponent();
            workflowSupport = wfsupport;
            // Selecting index 0 here fires CmBxJobStates_SelectedIndexChanged, which fills the
            // document list before the line below checks every entry.
            InitControls();
            ChkBxDocuments.Checked = true;
            Register();
            UpdateTheme();
        }
        private void CmBxJobStates_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool foundEntry= false;
            // The loop has no break, so if two reachable states share a name, the last one wins.
            foreach (JobState state in workflowSupport.Document.Connection.Jobs.Selected.ReachableJobStates)
            {
                if (state.Name == CmBxJobStates.SelectedItem.ToString())
                {
                    TargetJobState = state;
                    foundEntry = true;
                }
            }

            if (!foundEntry)
            {
                TargetJobState = null;
            }
            // Re-filters the document list, because which documents can reach the new target state
            // depends on it.
            AddDocumentsToList();
        }

        private void ChkLstDocuments_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the state changes, so CheckedItems still contains the item
            // being unchecked. With two items checked, unchecking one leaves Count at 2 and the
            // button enabled. A Count of 1 means the last checked item is going.
            if (e.NewValue == CheckState.Checked)
            {
                BtnChange.Enabled = true;
            }
            else if (ChkLstDocuments.CheckedItems.Count == 1)
            {
                BtnChange.Enabled = false;
            }
        }

        private void ChkBxDocuments_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkBxDocuments.Checked)
            {
                // Each SetItemChecked raises ItemCheck. The explicit Enabled assignment after the
                // loop also covers an empty list.
                for (int i = 0; i <= ChkLstDocuments.Items.Count - 1; i++)
                {
                    ChkLstDocuments.SetItemChecked(i, true);
                }
                BtnChange.Enabled = true;
            }
            else
            {
                for (int i = 0; i <= ChkLstDocuments.Items.Count - 1; i++)
                {
                    ChkLstDocuments.SetItemChecked(i, false);
                }
                BtnChange.Enabled = false;
            }
        }
        private void BtnChange_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            ProgressBarTask progBarTask = new ProgressBarTask();
            progBarTask.ShowCancelButton = false;
            // One step per checked document. A step is taken only for documents that pass
            // validation and find the state.
            progBarTask.Max = ChkLstDocuments.CheckedItems.Count;
            progBarTask.Run();
            try
            {
                foreach (Document doc in ChkLstDocuments.CheckedItems)
                {
                    // Re-checked at click time, because a document's job or state may have changed
                    // since the list was built.
                    if (IsDocumentValid(doc))
                    {
                        JobState targetJobState= null;
                        // JobState objects belong to each document's own connection, so the target
                        // is found again there by ID.
                        foreach (JobState state in doc.Connection.Jobs.Selected.ReachableJobStates)
                        {
                            if (state.ID == TargetJobState.ID)
                            {
                                targetJobState = state;
                            }
                        }

                        if (targetJobState != null)
                        {
                            ICollection jobStateTransitions = doc.Connection.Jobs.Selected.GetPasswordProtectedJobStateTransitions(targetJobState);
                            Hashtable hash = new Hashtable();
                            foreach (JobStateTransition transition in jobStateTransitions)
                            {
                                // Unprotected transitions still go into the table with an empty
                                // password, giving one entry per transition.
                                string pw = "";
                                if (transition.PasswordProtected)
                                {
                                    string pwtxt = string.Format(Resources.MsgEnterPasswordForJobStateChange, transition.PredecessorState.Name, transition.SuccessorState.Name, doc.Name);
                                    PWInputBox pwb = new PWInputBox(Resources.TitleChangeJobState, pwtxt);
                                    if (pwb.ShowDialog() == DialogResult.OK)
                                    {
                                        pw = pwb.Password;
                                    }
                                    else
                                    {
                                        // Cancelling a password prompt ends the whole loop through
                                        // the catch below. Documents already changed keep their
                                        // new state.
                                        throw new Exception(Resources.MsgOperationCanceledByUser);
                                    }
                                }
                                hash.Add(transition, pw);
                            }
                            progBarTask.Status = string.Format(Resources.MsgChangingJobStateProgressBar, targetJobState.Name, doc.Name);
                            progBarTask.PerformStep();
                            doc.Connection.Jobs.Selected.ChangeState(targetJobState, hash);
                        }   
                    }
                }
            }
            catch(Exception ex)
            {
                // Any failure is shown as a message, and the remaining documents are skipped.
                workflowSupport.Application.MessageBox(ex.Message);
            }
            progBarTask.Done();
            Cursor = Cursors.Default;
            // Reloads the job name and reachable states from the new state. If no state can be
            // reached any more, the panel is hidden.
            InitControls();
            if(CmBxJobStates.Items.Count == 0)
            {
                workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            }
        }

        private void BtnExit_Click(object sender, EventArgs e)
        {
            // Unsubscribes before hiding, so the theme reactor no longer calls this instance.
            Unregister();
            workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
        }

        private void InitControls()
        {
            // This name is the key IsDocumentValid uses to match other documents' selected jobs.
            TxtJobname.Text = workflowSupport.Document.Connection.Jobs.Selected.Name;
            CmBxJobStates.Items.Clear();
            foreach (JobState state in workflowSupport.Document.Connection.Jobs.Selected.ReachableJobStates)
            {
                CmBxJobStates.Items.Add(state.Name);
            }
            // With no reachable states, nothing is selected and TargetJobState keeps its previous
            // value.
            if(CmBxJobStates.Items.Count > 0)
                CmBxJobStates.SelectedIndex = 0;
        }

        private void AddDocumentsToList()
        {
            // Only adds or removes entries and never clears, so existing items keep their position
            // and check state across state changes. New items are added unchecked.
            foreach (Document doc in workflowSupport.Application.Documents)
            {
                bool isValid = IsDocumentValid(doc);
                if (isValid && !ChkLstDocuments.Items.Contains(doc))
                {
                    ChkLstDocuments.Items.Add(doc);
                }
                else if (!isValid && ChkLstDocuments.Items.Contains(doc))
                {
                    ChkLstDocuments.Items.Remove(doc);
                }
            }
        }

        private bool IsDocumentValid(Document doc)
        {
            // For example, a document whose selected job is named differently from TxtJobname is
            // rejected before its states are looked at.
            if (doc.Connection.Jobs.Selected.Name != TxtJobname.Text)
            {
                return false;
            }
            foreach (JobState state in doc.Connection.Jobs.Selected.ReachableJobStates)
            {
                // True only if the document can reach a state with the same ID as the target.
                if (state.ID == TargetJobState.ID)
                {
                    return true;
                }
            }
            return false;
        }

        #region IThemeChange Member

        public void Register()
        {
            AcMapThemeReactor.Instance.AddSubscriber(this);
        }

        public void Unregister()
        {
            AcMapThemeReactor.Instance.RemoveSubscriber(this);
        }

        public void OnThemeChanged()
        {
            UpdateTheme();
        }
        #endregion

        private void UpdateTheme()
        {
            // Repeats the constructor's colouring and also recolours the child controls. It runs
            // at construction and on every theme change.
            BackColor = AcMapCurrentTheme.PaletteTabBackgroundColor;
            ForeColor = AcMapCurrentTheme.ControlTextColor;
            BtnChange.SetThemeColor();
            BtnExit.SetThemeColor();
            TxtJobname.SetThemeColor();
            CmBxJobStates.BackColor = AcMapCurrentTheme.PaletteTabBackgroundColor;
            CmBxJobStates.ForeColor = AcMapCurrentTheme.ControlTextColor;
        }

        protected override void Dispose(bool disposing)
        {
            // The components container holds designer-created components. The controls are
            // disposed by the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChangeJobsStateForm));
            this.LblJobname = new AcMapThemedLabel();
            this.LblJobStates = new AcMapThemedLabel();
            this.CmBxJobStates = new ComboBox();
            this.LblDocuments = new AcMapThemedLabel();
            this.ChkLstDocuments = new CheckedListBox();
            this.BtnChange = new AcMapThemedButton();
            this.BtnExit = new AcMapThemedButton();
            this.ChkBxDocuments = new AcmapThemedCheckBox();
            this.TxtJobname = new AcMapThemedTextBox(true, null);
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

        #endregion
    }
}
