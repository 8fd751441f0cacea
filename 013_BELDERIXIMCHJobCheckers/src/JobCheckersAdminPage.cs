/*
 * Maintains which data checks apply to each pair of topic and job state transition. The first
 * activation and the refresh button both call InitElements. It builds a JobCheckerList from the
 * document connection, then fills the transition combo box, then the checker tree, then the topic
 * tree. Selecting a topic or a transition ticks the checker nodes whose IDs the list holds for
 * that pair. Ticking or unticking a checker node by hand adds or removes list entries and cascades
 * the new state to child nodes. A flag keeps the page's own ticking from being written back.
 * Toolbar buttons open the import form and export the configuration to a file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Desktop;
using System.Drawing;
using TreeNode = System.Windows.Forms.TreeNode;

namespace BELDERIX.IM.CH.JobCheckers
{
    [System.ComponentModel.ToolboxItem(false)]
    public partial class JobCheckersAdminPage : Autodesk.Map.IM.Forms.Desktop.DocumentAdminPage
    {
        /// <summary>
        /// Holds the checker assignments, each keyed by check ID, topic ID and transition ID. It is
        /// replaced on every InitElements call.
        /// </summary>
        private BELDERIX.IM.CH.JobCheckers.DataModel.JobCheckerList jobcheckers;

        /// <summary>
        /// True only inside SetcheckersCheckedState, so that TreeCheckers_AfterCheck ignores the
        /// ticks the page sets itself.
        /// </summary>
        private bool isAppUpdatingCheckerCheckedState;

        /// <summary>
        /// The root carries no Tag. The handlers treat a tagless selection as no topic selected.
        /// </summary>
        private System.Windows.Forms.TreeNode topicRootNode;

        public JobCheckersAdminPage()
        {
            InitializeComponent();

            base.Text = Properties.Resources.AdminPageTitle;
        }

        private void InitElements()
        {
            jobcheckers = new BELDERIX.IM.CH.JobCheckers.DataModel.JobCheckerList(this.Document.Connection);
            // Filling the combo box selects index 0 and raises SelectedIndexChanged. ReadTopics
            // runs last and selects the topic root, and its AfterSelect unticks every checker
            // node.
            ReadJobTransitions();
            ReadCheckers();
            ReadTopics();
        }

        private void ReadTopics()
        {
            TreeTopics.Nodes.Clear();
           
            // Both image indexes point to the Topic icon at position 0 of the image list.
            topicRootNode = new TreeNode(Properties.Resources.TopicsTreeRootNodeCaption, 0, 0);
            TreeTopics.Nodes.Add(topicRootNode);

            // Only parentless topics start the recursion; child topics are added beneath them.
            foreach (Topic topic in this.Document.Connection.Topics)
            { 
                if (!topic.HasParentTopic)
                {
                    this.AddTopicTreeNode(topic, topicRootNode);
                }
            }
            topicRootNode.ExpandAll();
            TreeTopics.SelectedNode = topicRootNode;
        }

        /// <param name="topic"></param>
        /// <param name="parentnode"></param>
        private void AddTopicTreeNode(Topic topic, TreeNode parentnode)
        {
            // A topic is shown only if it or a descendant has a job-enabled feature class. When
            // the test fails, its whole subtree is skipped.
            if (IsTopicJobEnabled(topic))
            {
                var topicnode = new TreeNode(topic.Caption, 0, 0);
                topicnode.Tag = topic;
                parentnode.Nodes.Add(topicnode);

                foreach (Topic subTopic in topic.ChildTopics)
                {
                    AddTopicTreeNode(subTopic, topicnode);
                }
            }
        }

        /// <param name="topic"></param>
        /// <returns></returns>
        private bool IsTopicJobEnabled(Topic topic)
        {
            // Searches depth-first and returns at the first hit. For example, a topic with no
            // job-enabled classes of its own but a job-enabled grandchild returns true through two
            // levels of recursion.
            foreach (FeatureClass featureclass in topic.FeatureClasses)
            {
                if (featureclass.IsJobEnabled)
                {//Featureclass enabled for Jobs found
                    return true;
                }
            }

            foreach (Topic subTopic in topic.ChildTopics)
            {
                if (IsTopicJobEnabled(subTopic))
                {//A Job-Enabled childtopic found
                    return true;
                }
            }

            return false;
        }

        private void ReadCheckers()
        {
            TreeCheckers.Nodes.Clear();

            // This root has no Tag. Ticking it by hand stores nothing for the root itself, but the
            // cascade in AfterCheck ticks every top-level checker, and each of those is stored.
            var rootnode = new TreeNode(Properties.Resources.CheckersTreeRootNodeCaption);
            TreeCheckers.Nodes.Add(rootnode);

            foreach (DataCheck datacheck in this.Document.Connection.DataChecks)
            {
                if (!datacheck.HasParentDataCheck)
                {
                    AddCheckerTreeNode(datacheck, rootnode);
                }
            }
            rootnode.ExpandAll();
            TreeCheckers.SelectedNode = rootnode;
        }

        /// <param name="checker"></param>
        /// <param name="parentnode"></param>
        private void AddCheckerTreeNode(DataCheck checker, TreeNode parentnode)
        {
            // Falls back to Name only when Caption is null, not when it is empty.
            var checkernode = new TreeNode(checker.Caption ?? checker.Name);
            if (!checker.Active)
            {
                // Inactive checks stay in the tree and can still be ticked; they are only drawn
                // grey.
                checkernode.ForeColor = Color.FromKnownColor(KnownColor.GrayText);
            }
            checkernode.Tag = checker;
            
            parentnode.Nodes.Add(checkernode);

            foreach (DataCheck subChecker in checker.GetChildDataChecks(false))
            {
                AddCheckerTreeNode(subChecker, checkernode);
            }
        }

        private void ReadJobStates()
        {
            this.tSCmbBxJobStates.Items.Clear();

            foreach (Autodesk.Map.IM.Data.Jobs3.JobState state in this.Document.Connection.JobStates)
            {
                this.tSCmbBxJobStates.Items.Add(new JobStateComboBoxItem(state));
            }
            if (this.tSCmbBxJobStates.Items.Count > 0)
            {
                this.tSCmbBxJobStates.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Read JobStateTransitions and fill cmbxbox
        /// </summary>
        private void ReadJobTransitions()
        {
            // The event handlers cast SelectedItem to JobStateTransitionComboBoxItem, so only
            // items of that type belong here. Each item displays as "Predecessor->Successor".
            this.tSCmbBxJobStates.Items.Clear();

            foreach (Autodesk.Map.IM.Data.Jobs3.JobStateTransition transition in this.Document.Connection.JobStateTransitions)
            {
                this.tSCmbBxJobStates.Items.Add(new JobStateTransitionComboBoxItem(transition));
            }
            if (this.tSCmbBxJobStates.Items.Count > 0)
            {
                this.tSCmbBxJobStates.SelectedIndex = 0;
            }
        }

        /// <param name="topic"></param>
        /// <param name="stateTransition"></param>
        private void SetcheckersCheckedState(Topic topic, Autodesk.Map.IM.Data.Jobs3.JobStateTransition stateTransition)
        {
            // Must be set before any node's Checked changes and cleared afterwards. Otherwise
            // AfterCheck would add or remove assignments while the view is being refreshed.
            this.isAppUpdatingCheckerCheckedState = true;
            // read current evaluated checkers
            Dictionary<long, DataCheck> checkerlist = this.jobcheckers.GetDataChecks(topic.ID, stateTransition.ID);

            foreach(TreeNode node in TreeCheckers.Nodes)
            {
                this.SetCheckerCheckedState(node, ref checkerlist);
            }
            this.isAppUpdatingCheckerCheckedState = false;
        }

        /// <param name="node"></param>
        /// <param name="checkerlist"></param>
        private void SetCheckerCheckedState(TreeNode node, ref Dictionary<long, DataCheck> checkerlist)
        {
            // Every node is unticked first and then ticked if its check ID is in the dictionary.
            // The tagless root always ends unticked. Each node is tested on its own, so a child
            // can be ticked while its parent is not.
            node.Checked = false;
            if (node.Tag != null)
            {
                DataCheck checker = (DataCheck)node.Tag;
                if (checkerlist.ContainsKey(checker.ID))
                {
                    node.Checked = true;
                }
            }

            foreach (TreeNode subnode in node.Nodes)
            {
                SetCheckerCheckedState(subnode, ref checkerlist);
            }
        }

        /// <param name="node"></param>
        private void ResetCheckerCheckedState(TreeNode node)
        {
            node.Checked = false;
            foreach (TreeNode subnode in node.Nodes)
            {
                ResetCheckerCheckedState(subnode);
            }
        }

        private void SetCheckersLabel()
        {
            string topicname;

            // The root, or no selection, shows "-" in place of a topic name.
            if (TreeTopics.SelectedNode != null && TreeTopics.SelectedNode != topicRootNode)
            { 
                topicname = TreeTopics.SelectedNode.Text;
            }
            else
            {
                topicname = "-";
            }
            string transitionname = this.tSCmbBxJobStates.SelectedItem != null ? this.tSCmbBxJobStates.SelectedItem.ToString() : "-";
            // The format receives the topic caption and the transition text, e.g. "Open->Closed".
            LblCheckers.Text = string.Format(Properties.Resources.CheckersSelection, topicname, transitionname);
        }

        #region Events

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JobStateChangeCheckerAdminPage_ActivatedFirstTime(object sender, EventArgs e)
        {
            InitElements();
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tSBrnRefresh_Click(object sender, EventArgs e)
        {
            // Repeats the full load, including a new JobCheckerList built from the connection.
            InitElements();
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeTopics_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SetCheckersLabel();
            // Tag is null only for the root node.
            if (e.Node.Tag != null && this.tSCmbBxJobStates.SelectedIndex != -1)
            {
                this.SetcheckersCheckedState((Topic)e.Node.Tag, ((JobStateTransitionComboBoxItem)this.tSCmbBxJobStates.SelectedItem).StateTransition);
            }
            else
            {
                foreach (TreeNode node in this.TreeCheckers.Nodes)
                {
                    // This unticking runs without the flag set. AfterCheck still stores nothing,
                    // because in this branch the selected topic node has no Tag or no transition
                    // is selected, and AfterCheck returns early in both cases.
                    this.ResetCheckerCheckedState(node);
                }
            }
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tSCmbBxJobStates_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetCheckersLabel();
            // With the root selected, the current ticks are left as they are.
            if (TreeTopics.SelectedNode != null && TreeTopics.SelectedNode.Tag != null)
            {
                this.SetcheckersCheckedState((Topic)TreeTopics.SelectedNode.Tag, ((JobStateTransitionComboBoxItem)this.tSCmbBxJobStates.SelectedItem).StateTransition);
            }
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeCheckers_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (this.isAppUpdatingCheckerCheckedState)
            {
                return;
            }
            // Only check event if Topic is selected 
            if (TreeTopics.SelectedNode.Tag == null)
            {
                return;
            }
            // Only check event if JobState is selected
            if (this.tSCmbBxJobStates.SelectedIndex == -1)
            {
                return;
            }
            DataCheck dataCheck = e.Node.Tag as DataCheck;
            Topic topic = TreeTopics.SelectedNode.Tag as Topic;
            JobStateTransitionComboBoxItem stateTransition = this.tSCmbBxJobStates.SelectedItem as JobStateTransitionComboBoxItem;

            // Ticking adds an assignment only when none exists for that check, topic and
            // transition, so repeated ticks create no duplicates.
            if (e.Node.Tag != null && e.Node.Checked)
            {
                // Store DataChecks only for checker which are enabled
                // JobChecker does not exist, add a new one
                if (!this.jobcheckers.Contains(dataCheck.ID, topic.ID, stateTransition.StateTransition.ID))
                {
                    var jobchecker = new DataModel.JobChecker();
                    jobchecker.CheckID = dataCheck.ID;
                    jobchecker.TopicID = topic.ID;
                    jobchecker.JobStateTransitionID = stateTransition.StateTransition.ID;
                    jobcheckers.Add(jobchecker);
                }
            }
            else if (e.Node.Tag != null && !e.Node.Checked)
            {
                // remove JobChecker from list
                var jobCheckers = this.jobcheckers.Get(dataCheck.ID, topic.ID, stateTransition.StateTransition.ID);
                // Every matching assignment is removed, not just the first.
                foreach (DataModel.JobChecker jobChecker in jobCheckers)
                {
                    this.jobcheckers.Remove(jobChecker);
                }
            }
            // Setting a child's Checked raises AfterCheck for that child, which stores or removes
            // it and cascades further down. For example, ticking a parent with two children adds
            // three assignments. Comparing first avoids raising the event for children already in
            // the target state.
            foreach (TreeNode node in e.Node.Nodes)
            {
                if (node.Checked != e.Node.Checked)
                {
                    node.Checked = e.Node.Checked;
                }
            }

        }

        #endregion

        private void tSBrnImport_Click(object sender, EventArgs e)
        {
            // Shown modeless, and nothing here reloads the page when the form closes. The refresh
            // button rebuilds the view.
            JobCheckerImportForm form = new JobCheckerImportForm(this.Document);
            form.Show();
        }

        private void tSBrnExport_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
                dialog.Filter = string.Format("{0}|*.xml|{1}|*.*", Properties.Resources.JobCheckerConfigFiles,
                                                                   Properties.Resources.AllFiles);
                dialog.FilterIndex = 1;
                dialog.RestoreDirectory = true;
                // With the XML filter selected, a name such as "checks" is saved as "checks.xml".
                dialog.AddExtension = true;
                dialog.InitialDirectory = Document.Application.TempDirectory;
                dialog.OverwritePrompt = true;
                dialog.Title = Properties.Resources.ExportTitle;

                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Reads the current configuration through a new controller on the document's
                    // connection and writes it to the chosen file. If the dialog is cancelled,
                    // nothing is read or written.
                    ConfigExchangeController controller = new ConfigExchangeController(this.Document.Connection);
                    DataModel.JobCheckerConfigList jobCheckerConfigList = controller.Read();
                    controller.Export(jobCheckerConfigList, dialog.FileName);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, Properties.Resources.ExportTitle);
            }
        }

    }

   
}
