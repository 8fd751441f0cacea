/*
 * Hooks the AVGBS functions into a document. On load it adds an export entry and an import submenu
 * with ownership and enforcement-state items, and it subscribes to connection events. The export
 * entry opens an ExportForm in the workflow explorer fly-in. Both import entries share one file
 * dialog, store the chosen file under the AVGBS/IMPORTPATH setting and pass it to the AVGBSFactory
 * instance of the connection. When a job holding the LM_OWNERSHIP topic is being deleted,
 * JobStateChanging opens an annulation dialog and keeps the result in a field until JobDeleted
 * adds it to DeletedJobs, so those two events must fire in that order.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.CH.AVGBS.DataModel;
using Autodesk.Map.IM.Config;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;

namespace BELDERIX.IM.CH.AVGBS
{
	public sealed class AVGBSDocPlugin : DocumentPlugIn
	{
        /// <summary>
        /// These menu items are created once per plugin instance, and the load handler sets their
        /// text and wires their Click events.
        /// </summary>
        public MenuItem mnuItmAvgbsExp = new MenuItem();
        public MenuItem mnuItemAvgbsImpEnfStates = new MenuItem();
	    public MenuItem mnuitemAvgbsImpOwnership = new MenuItem();

        public AVGBSDocPlugin()
		{
            Load += AVGBSDocPlugin_Load;
		}

        /// <summary>
        /// Connection_JobStateChanging sets this when the user annulates a job that is being
        /// deleted, and Connection_JobDeleted consumes and clears it. A null value means nothing is
        /// pending.
        /// </summary>
        private DeletedJob annulatedJob;
        /// <summary>
        /// Both import commands share this dialog, so a folder picked for one is the starting
        /// folder of the other during the session.
        /// </summary>
        private OpenFileDialog impFileDlg = new OpenFileDialog();
        
        /// <summary>
        /// On IM Server this returns before it touches any menu or event, so none of the handlers
        /// below are wired there.
        /// </summary>
        private void AVGBSDocPlugin_Load(object sender, EventArgs e)
        {
            if (ProductInfo.CurrentlyRunning == Product.IMServer)
            {
                return;
            }

            // The existing utilities menu becomes the parent of the export item. A new top-level
            // item with the export caption is created only when that menu is missing.
            var menu = Document.ContextMenus[DocumentContextMenuType.DocumentMenu].MenuItems[NamedMenuItemType.UtilitiesMenu];

            if (menu == null)
            {
                menu = new MenuItem();
                menu.Text = Properties.Resources.ExportMnuItem;
                Document.ContextMenus[DocumentContextMenuType.DocumentMenu].MenuItems.Add(menu);
            }

            mnuItmAvgbsExp.Text = Properties.Resources.AVGBS;
            menu.MenuItems.Add(mnuItmAvgbsExp);

            mnuItmAvgbsExp.Click += new MenuItemClickEventHandler(mnuItmAvgbsExp_Click);
            Document.Connection.JobStateChanging += new JobStateCancelEventHandler(Connection_JobStateChanging);
            Document.Connection.JobDeleted += new JobEventHandler(Connection_JobDeleted);

            impFileDlg.Filter = Properties.Resources.ImpFileDlgFilter;
            impFileDlg.DefaultExt = "xml";
            impFileDlg.Multiselect = false;
            // The stored value becomes the start folder only when it names an existing directory.
            // An empty default or a stale path leaves the dialog's own default in place.
            string path = Document.Settings.ReadString("AVGBS", "IMPORTPATH", Dependency.UserDocument, "");
            if (Directory.Exists(path))
            {
                impFileDlg.InitialDirectory = path;
            }

            // The import menu is looked up by its caption with the accelerator prefix '&'. If no
            // item matches, a new one is added with the caption but without the prefix.
            var mnuImport = Document.ContextMenus[DocumentContextMenuType.DocumentMenu].MenuItems["&" + Properties.Resources.ImportMnuItem];
            if (mnuImport == null)
            {
                mnuImport = new MenuItem();
                mnuImport.Text = Properties.Resources.ImportMnuItem;
                Document.ContextMenus[DocumentContextMenuType.DocumentMenu].MenuItems.Add(mnuImport);
            }

            MenuItem avgbs = new MenuItem();
            avgbs.Text = Properties.Resources.AVGBS;
            mnuImport.MenuItems.Add(avgbs);
            mnuitemAvgbsImpOwnership.Text = Properties.Resources.OwnershipImpMnuItem;
            mnuItemAvgbsImpEnfStates.Text = Properties.Resources.EnfStatesImpMnuItem;

            avgbs.MenuItems.Add(mnuitemAvgbsImpOwnership);
            avgbs.MenuItems.Add(mnuItemAvgbsImpEnfStates);

            mnuitemAvgbsImpOwnership.Click += mnuitemAvgbsImpOwnership_Click;
            mnuItemAvgbsImpEnfStates.Click += mnuItemAvgbsImpEnfStates_Click;

            Document.Connection.FeatureClasses.JobEnableStateChanging += new EventHandler<FeatureClassJobEnableStateChangeEventArgs>(FeatureClasses_JobEnableStateChanging);
        }

        /// <summary>
        /// Each click creates a new WorkflowSupport and ExportForm, so no export state carries over
        /// between runs.
        /// </summary>
        private void mnuItmAvgbsExp_Click(object sender, MenuItemClickEventArgs e)
        {
            WorkflowSupport workflowSupport = new WorkflowSupport(Document);

            ExportForm exportForm = new ExportForm(workflowSupport);
            workflowSupport.WorkflowExplorerFlyIn.ShowControl(exportForm);

            workflowSupport.WorkflowExplorerFlyIn.SetWorkflowTitle(Properties.Resources.AVGBSExport);
        }

        private void Connection_JobStateChanging(object sender, JobStateCancelEventArgs e)
        {

            // When deleted-job tracking is off, the handler does nothing and leaves any pending
            // annulated job unchanged.
            if (!AVGBSFactory.GetInstance(Document.Connection).UseDeletedJobs)
            {
                return;
            }

            // This is cleared first so that an earlier state change that did not end in deletion
            // cannot leave a job for JobDeleted to record.
            annulatedJob = null;

            Autodesk.Map.IM.Data.Topic top = Document.Connection.Topics["LM_OWNERSHIP"];

            //Check if job is deleting
            if (e.NewState.DeleteState)
            {
                foreach (JobTopic jt in e.Job.JobTopics)
                {
                    // The cast to object compares references, so only the same Topic instance
                    // returned by the LM_OWNERSHIP lookup counts as a match.
                    if ((object)jt.Topic == (object)top)
                    {
                        //AVGBS topic was found in job -> open annulate dialog
                        AnnulateJobForm ajf = new AnnulateJobForm(Document.Connection, e.Job);
                        // The dialog is modal, so its AnnulatedJob is read only after the user
                        // closes it. The return after the first match means the dialog opens at
                        // most once per job.
                        ajf.ShowDialog();
                        annulatedJob = ajf.AnnulatedJob;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// This moves the job prepared during JobStateChanging into DeletedJobs and clears the
        /// field, so each annulated job is added only once.
        /// </summary>
        private void Connection_JobDeleted(object sender, JobEventArgs e)
        {
            if (annulatedJob != null)
            {
                AVGBSFactory.GetInstance(Document.Connection).DeletedJobs.Add(annulatedJob);
                annulatedJob = null;
            }
        }

        private void FeatureClasses_JobEnableStateChanging(object sender, FeatureClassJobEnableStateChangeEventArgs e)
        {
            // Only an attempt to enable job handling (JobEnableFc true) on a feature class under
            // the AVGBS topic is cancelled. Disabling is allowed through.
            if ((e.FeatureClass.ParentTopic.Name == "AVGBS") && e.JobEnableFc)
            {
                e.Cancel = true;
            }
        }

        private void mnuItemAvgbsImpEnfStates_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                if (impFileDlg.ShowDialog() == DialogResult.OK)
                {
                    // The full path of the chosen file is saved, not just its folder. It is
                    // written before the import runs, so it is kept even if the import fails.
                    Document.Settings.Write("AVGBS", "IMPORTPATH", Dependency.UserDocument, Path.GetFullPath(impFileDlg.FileName));
                    // The draw burst is disposed when the block exits, whether the import
                    // succeeds, returns false or throws.
                    using (var burst = Document.Map.InitiateDrawBurst())
                    {
                        // A false result ends the command without a success message. Exceptions go
                        // to the catch below, which shows them and logs them.
                        if (AVGBSFactory.GetInstance(Document.Connection).ImportEnforcementStates(impFileDlg.FileName))
                        {
                            AVGBSFactory.GetInstance(Document.Connection).UserFeedback.ShowMessage(MessageType.Information, Properties.Resources.ImportSuccessfully);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown to the user and logged under this plugin's type.
                AVGBSFactory.GetInstance(Document.Connection).UserFeedback.ShowException(ex, this.GetType());
            }
        }

        private void mnuitemAvgbsImpOwnership_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                if (impFileDlg.ShowDialog() == DialogResult.OK)
                {
                    Document.Settings.Write("AVGBS", "IMPORTPATH", Dependency.UserDocument, Path.GetFullPath(impFileDlg.FileName));
                    using (var burst = Document.Map.InitiateDrawBurst())
                    {
                        //check if data should deleted
                        if (AVGBSFactory.GetInstance(Document.Connection).OwnershipImpWriter.RemoveExistingData(impFileDlg.FileName))
                        {
                            if (System.Windows.Forms.MessageBox.Show(Properties.Resources.AskDelExistingOwnershipData, Properties.Resources.ImpOwnershipDataTitle, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.OK)
                            {
                                return;
                            }
                        }

                        if (AVGBSFactory.GetInstance(Document.Connection).ImportOwnershipData(impFileDlg.FileName))
                        {
                            AVGBSFactory.GetInstance(Document.Connection).UserFeedback.ShowMessage(MessageType.Information, Properties.Resources.ImportSuccessfully);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AVGBSFactory.GetInstance(Document.Connection).UserFeedback.ShowException(ex, this.GetType());
            }
        }
    }
}
