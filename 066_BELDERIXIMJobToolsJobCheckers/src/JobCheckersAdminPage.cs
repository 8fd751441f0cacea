/*
 * Admin page for choosing which data checks apply to each job-enabled topic and job state
 * transition, holding those links in a JobCheckerList built from the document's connection. On
 * first activation or Refresh it reloads the list, fills the transition combo box and rebuilds the
 * checker and topic trees; picking a topic or transition then ticks the checkers linked to that
 * pair. Ticking a checker by hand adds or removes links and cascades to its child checkers, while
 * a flag keeps programmatic ticks from being recorded. Import opens JobCheckerImportForm; Export
 * writes the connection's configurations to a chosen file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Desktop;
using BELDERIX.IM.JobTools.JobCheckers.DataModel;
using BELDERIX.IM.JobTools.JobCheckers.Properties;
using static Autodesk.Map.IM.Forms.Desktop.DocumentOptionPage;
using Button = System.Windows.Forms.Button;
using Label = System.Windows.Forms.Label;
using TreeNode = System.Windows.Forms.TreeNode;
using TreeView = System.Windows.Forms.TreeView;

namespace BELDERIX.IM.JobTools.JobCheckers
{
    public class JobCheckersAdminPage : DocumentAdminPage
    {
        #region Fields

        /// <summary>
        /// Links between data checks, topics and transitions edited by this page; replaced by a
        /// fresh list on every InitElements call.
        /// </summary>
        JobCheckerList jobcheckers;
        /// <summary>
        /// True while the page itself ticks checker nodes, so TreeCheckers_AfterCheck ignores those
        /// changes instead of adding or removing links.
        /// </summary>
        bool isAppUpdatingCheckerCheckedState = false;
        /// <summary>
        /// Kept so SetCheckersLabel can tell the caption-only root from a real topic node.
        /// </summary>
        TreeNode topicRootNode;

        private IContainer components;
        private TreeView TreeTopics;
        private TreeView TreeCheckers;
        private ImageList ImgLstTreeTopics;
        private GroupBox GrpBxJobCheckers;
        private Label tSLblJobStates;
        private ComboBox tSCmbBxJobStates;
        private Button tSBrnRefresh;
        private Button tSBrnImport;
        private Button tSBrnExport;
        private GroupBox groupTopics;
        private GroupBox groupBoxCheckers;
        #endregion Fields

        #region Constructor

        public JobCheckersAdminPage() : base()
        {

            this.InitializeComponent();
            // InitializeComponent sets font scaling; it is replaced here by DPI scaling against
            // the standard DPI, and layout is redone with it.
            AutoScaleDimensions = new SizeF(ControlHiPPIHelper.StandardDPIX, ControlHiPPIHelper.StandardDPIY);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            PerformLayout();

            Text = Resources.AdminPageTitle;
        }

        #endregion Constructor

        #region Overrides

        public sealed override bool LicenseAvailable()
        {
            var _assembly = GetType().Assembly;
            // The product name comes from the assembly's AssemblyProductAttribute; if no product
            // of that name is found, the title passed on is null.
            var _productName = _assembly.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            var _product = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(_productName);
            var _productTitle = _product?.Title;
            var _licenseName = Resources.genModulName;
            var _result = BELDERIX.IM.API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(_assembly, _productTitle, _licenseName, false, false);
            return _result;
    }
    #endregion Overrides
    
        #region Methods

        /// <summary>
        /// The combo box is filled before the trees, and ReadTopics ends by selecting the root
        /// node, which fires TreeTopics_AfterSelect and leaves every checker unticked until a topic
        /// is chosen.
        /// </summary>
        private void InitElements()
        {

            jobcheckers = new DataModel.JobCheckerList(Document.Connection);
            ReadJobTransitions();
            ReadCheckers();
            ReadTopics();
        }

        private void ReadTopics()
        {
            TreeTopics.Nodes.Clear();
            // The root carries no Tag, which the event handlers use to tell it apart from topic
            // nodes.
            topicRootNode = new TreeNode(Resources.TopicsTreeRootNodeCaption, 0, 0);
            TreeTopics.Nodes.Add(topicRootNode);
            foreach (Topic _topic in Document.Connection.Topics)
            {
                // Only top-level topics start a branch; their children are added by the recursion.
                if (!_topic.HasParentTopic)
                {
                    AddTopicTreeNode(_topic, topicRootNode);
                }
            }
            topicRootNode.ExpandAll();
            TreeTopics.SelectedNode = topicRootNode;
        }

        private void AddTopicTreeNode(Topic topic, TreeNode parentnode)
        {
            // A topic and its whole subtree are shown only when it or a descendant has a
            // job-enabled feature class; e.g. a topic with none of its own but a child that has
            // one is still shown, holding that child.
            if (IsTopicJobEnabled(topic))
            {
                TreeNode _node = new TreeNode(topic.Caption, 0, 0);
                _node.Tag = topic;
                parentnode.Nodes.Add(_node);
                foreach (var _subtopic in topic.ChildTopics)
                {
                    AddTopicTreeNode(_subtopic, _node);
                }
            }
        }

        /// <summary>
        /// Depth-first search that stops at the first job-enabled feature class, checking the
        /// topic's own classes before recursing into child topics.
        /// </summary>
        private bool IsTopicJobEnabled(Topic topic)
        {
            foreach (FeatureClass _fc in topic.FeatureClasses)
            {
                if (_fc.IsJobEnabled)
                {
                    return true;
                }
            }
            foreach (Topic _childTopic in topic.ChildTopics)
            {
                if (IsTopicJobEnabled(_childTopic))
                {
                    return true;
                }
            }
            return false;
        }

        private void ReadCheckers()
        {
            TreeCheckers.Nodes.Clear();
            TreeNode _rootNode = new TreeNode(Resources.CheckersTreeRootNodeCaption);
            TreeCheckers.Nodes.Add(_rootNode);
            foreach (DataCheck _checker in Document.Connection.DataChecks)
            {
                // Top-level checks start branches; GetChildDataChecks with recursive false returns
                // one level, and AddCheckerTreeNode recurses for deeper ones.
                if (!_checker.HasParentDataCheck)
                {
                    AddCheckerTreeNode(_checker, _rootNode);
                }
            }
            _rootNode.ExpandAll();
            TreeCheckers.SelectedNode = _rootNode;
        }
        private void AddCheckerTreeNode(DataCheck checker, TreeNode parentnode)
        {
            // Falls back to the name when the caption is null; inactive checks are still listed
            // but drawn in gray.
            TreeNode _node = new TreeNode(checker.Caption ?? checker.Name);
            if (!checker.Active)
            {
                _node.ForeColor = Color.FromKnownColor(KnownColor.GrayText);
            }
            _node.Tag = checker;
            parentnode.Nodes.Add(_node);
            foreach (var _subchecker in checker.GetChildDataChecks(recursive: false))
            {
                AddCheckerTreeNode(_subchecker, _node);
            }
        }
        /// <summary>
        /// Fills the same combo box as ReadJobTransitions, but with job states instead of
        /// transitions.
        /// </summary>
        private void ReadJobStates()
        {
            tSCmbBxJobStates.Items.Clear();
            foreach (JobState _state in Document.Connection.JobStates)
            {
                tSCmbBxJobStates.Items.Add(new JobStateComboBoxItem(_state));
            }
            if (tSCmbBxJobStates.Items.Count > 0)
            {
                tSCmbBxJobStates.SelectedIndex = 0;
            }
        }
        private void ReadJobTransitions()
        {
            tSCmbBxJobStates.Items.Clear();
            foreach (JobStateTransition _transition in Document.Connection.JobStateTransitions)
            {
                tSCmbBxJobStates.Items.Add(new JobStateTransitionComboBoxItem(_transition));
            }
            if (tSCmbBxJobStates.Items.Count > 0)
            {
                // Preselecting the first transition raises tSCmbBxJobStates_SelectedIndexChanged,
                // which updates the caption and, if a topic node is selected, the ticks.
                tSCmbBxJobStates.SelectedIndex = 0;
            }

        }

        private void SetcheckersCheckedState(Topic topic, JobStateTransition stateTransition)
        {
            // The flag brackets the whole pass so no tick set below reaches the link list; the
            // dictionary holds the checks linked to this topic and transition, keyed by data check
            // ID.
            isAppUpdatingCheckerCheckedState = true;
            Dictionary<long, Autodesk.Map.IM.Data.DataCheck> _list = jobcheckers.GetDataChecks(topic.ID, stateTransition.ID);
            foreach (TreeNode _node in TreeCheckers.Nodes)
            {
                SetCheckerCheckedState(_node, ref _list);
            }
            isAppUpdatingCheckerCheckedState = false;
        }

        private void SetCheckerCheckedState(TreeNode node, ref Dictionary<long, Autodesk.Map.IM.Data.DataCheck> checkerlist)
        {
            // Each node is unticked first so ticks from a previous topic or transition don't
            // remain; the untagged root always ends unticked.
            node.Checked = false;
            if (node.Tag != null)
            {
                var _checker = (DataCheck)node.Tag;
                if (checkerlist.ContainsKey(_checker.ID))
                {
                    node.Checked = true;
                }
            }
            foreach (TreeNode _childnode in node.Nodes)
            {
                SetCheckerCheckedState(_childnode, ref checkerlist);
            }
        }
        /// <summary>
        /// Does not set the flag, so each untick reaches TreeCheckers_AfterCheck, whose guards skip
        /// it in both cases where this is called: root topic selected or no transition chosen.
        /// </summary>
        private void ResetCheckerCheckedState(TreeNode node)
        {
            node.Checked = false;
            foreach (TreeNode _childnode in node.Nodes)
            {
                ResetCheckerCheckedState(_childnode);
            }
        }

        private void SetCheckersLabel()
        {
            string _topiclabel;
            // The root and an empty selection both show "-"; the transition part uses the item's
            // ToString, e.g. "Open->Closed" for a transition from a state named Open to one named
            // Closed.
            if (TreeTopics.SelectedNode != null && TreeTopics.SelectedNode != topicRootNode)
            {
                _topiclabel = TreeTopics.SelectedNode.Text;
            }
            else
            {
                _topiclabel = "-";
            }

            groupBoxCheckers.Text = string.Format(Resources.CheckersSelection, _topiclabel, tSCmbBxJobStates.SelectedItem?.ToString() ?? "-");
        }
        #endregion Methods

        #region Events

        private void JobStateChangeCheckerAdminPage_ActivatedFirstTime(object sender, EventArgs e)
        {
            InitElements();
        }

        private void tSBrnRefresh_Click(object sender, EventArgs e)
        {
            InitElements();
        }

        private void TreeTopics_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SetCheckersLabel();
            // A topic node with a transition selected shows that pair's links; the root node or an
            // empty combo box unticks all checkers.
            if (e.Node.Tag != null && tSCmbBxJobStates.SelectedIndex != -1)
            {
                var _topic = (Topic)e.Node.Tag;
                SetcheckersCheckedState(_topic, ((JobStateTransitionComboBoxItem)this.tSCmbBxJobStates.SelectedItem).StateTransition);
            }
            else
            {
                foreach (TreeNode _node in this.TreeCheckers.Nodes)
                {
                    ResetCheckerCheckedState(_node);
                }
            }
        }

        private void tSCmbBxJobStates_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetCheckersLabel();
            // The cast relies on the combo box holding JobStateTransitionComboBoxItem entries, as
            // filled by ReadJobTransitions.
            if (TreeTopics.SelectedNode != null && TreeTopics.SelectedNode.Tag != null)
            {
                var _topic = (Topic)TreeTopics.SelectedNode.Tag;
                SetcheckersCheckedState(_topic, ((JobStateTransitionComboBoxItem)this.tSCmbBxJobStates.SelectedItem).StateTransition);
            }
        }

        private void TreeCheckers_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!isAppUpdatingCheckerCheckedState)
            {
                // Only user changes made while a real topic and a transition are selected touch
                // the link list.
                if (TreeTopics.SelectedNode.Tag != null && tSCmbBxJobStates.SelectedIndex != -1)
                {
                    var _checker = e.Node.Tag as DataCheck;
                    var _topic = TreeTopics.SelectedNode.Tag as Topic;
                    var _jobStateTransition = tSCmbBxJobStates.SelectedItem as JobStateTransitionComboBoxItem;

                    // Ticking adds at most one link per check, topic and transition; unticking
                    // removes every matching link. The untagged root changes no link itself but
                    // still cascades below.
                    if (e.Node.Tag != null && e.Node.Checked)
                    {
                        if (!jobcheckers.Contains(_checker.ID, _topic.ID,
                                                                    _jobStateTransition.StateTransition.ID))
                        {
                            var _jobchecker = new JobChecker();
                            _jobchecker.CheckID = _checker.ID;
                            _jobchecker.TopicID = _topic.ID;
                            _jobchecker.JobStateTransitionID = _jobStateTransition.StateTransition.ID;
                            jobcheckers.Add(_jobchecker);
                        }
                    }
                    else if (e.Node.Tag != null && !e.Node.Checked)
                    {
                        foreach (var _item in jobcheckers.Get(_checker.ID, _topic.ID,
                                                                    _jobStateTransition.StateTransition.ID))
                        {
                            jobcheckers.Remove(_item);
                        }
                    }
                    // all childlayers the same state as the parent!
                    foreach (TreeNode _node in e.Node.Nodes)
                    {
                        // Setting a child raises this handler again for it, so links are added or
                        // removed across the whole subtree; the comparison skips children already
                        // in the target state.
                        if (_node.Checked != e.Node.Checked)
                            _node.Checked = e.Node.Checked;
                    }

                }
            }
        }

        private void tSBrnImport_Click(object sender, EventArgs e)
        {
            JobCheckerImportForm _form = new JobCheckerImportForm(Document);
            // Shown modeless with the same document, so the admin page stays usable while it is
            // open.
            _form.Show();
        }

        private void tSBrnExport_Click(object sender, EventArgs e)
        {
            try
            {
                var _fileDialog = new SaveFileDialog();
                _fileDialog.Filter = $"{Resources.JobCheckerConfigFiles}|*.xml|{Resources.AllFiles}|*.*";
                _fileDialog.FilterIndex = 1;
                _fileDialog.RestoreDirectory = true;
                _fileDialog.AddExtension = true;
                _fileDialog.InitialDirectory = Document.ApplicationObject.TempDirectory;
                _fileDialog.OverwritePrompt = true;
                _fileDialog.Title = Resources.ExportTitle;
                if (_fileDialog.ShowDialog() == DialogResult.OK)
                {
                    ConfigExchangeController _exchangeController = new ConfigExchangeController(Document.Connection);
                    // Read without a path collects the configurations from the connection, which
                    // are then written to the chosen file; overwrite prompting and the added
                    // extension are left to the dialog.
                    JobCheckerConfigList _configs = _exchangeController.Read();
                    _exchangeController.Export(_configs, _fileDialog.FileName);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.ExportTitle);
            }
        }

        #endregion Events

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager _resources = new ComponentResourceManager(typeof(JobCheckersAdminPage));
            this.TreeCheckers = new TreeView();
            this.TreeTopics = new TreeView();
            this.ImgLstTreeTopics = new ImageList(this.components);
            this.GrpBxJobCheckers = new GroupBox();
            this.tSBrnExport = new Button();
            this.tSBrnImport = new Button();
            this.tSBrnRefresh = new Button();
            this.tSCmbBxJobStates = new ComboBox();
            this.tSLblJobStates = new Label();
            this.groupBoxCheckers = new GroupBox();
            this.groupTopics = new GroupBox();
            this.GrpBxJobCheckers.SuspendLayout();
            this.groupBoxCheckers.SuspendLayout();
            this.groupTopics.SuspendLayout();
            this.SuspendLayout();
            // 
            // TreeCheckers
            // 
            _resources.ApplyResources(this.TreeCheckers, "TreeCheckers");
            this.TreeCheckers.CheckBoxes = true;
            this.TreeCheckers.HideSelection = false;
            this.TreeCheckers.Name = "TreeCheckers";
            this.TreeCheckers.AfterCheck += new TreeViewEventHandler(this.TreeCheckers_AfterCheck);
            // 
            // TreeTopics
            // 
            _resources.ApplyResources(this.TreeTopics, "TreeTopics");
            this.TreeTopics.HideSelection = false;
            this.TreeTopics.ImageList = this.ImgLstTreeTopics;
            this.TreeTopics.Name = "TreeTopics";
            this.TreeTopics.AfterSelect += new TreeViewEventHandler(this.TreeTopics_AfterSelect);
            // 
            // ImgLstTreeTopics
            // 
            this.ImgLstTreeTopics.ImageStream = (ImageListStreamer)_resources.GetObject("ImgLstTreeTopics.ImageStream");
            this.ImgLstTreeTopics.TransparentColor = Color.Transparent;
            this.ImgLstTreeTopics.Images.SetKeyName(0, "Topic.ico");
            // 
            // GrpBxJobCheckers
            // 
            _resources.ApplyResources(this.GrpBxJobCheckers, "GrpBxJobCheckers");
            this.GrpBxJobCheckers.Controls.Add(this.tSBrnExport);
            this.GrpBxJobCheckers.Controls.Add(this.tSBrnImport);
            this.GrpBxJobCheckers.Controls.Add(this.tSBrnRefresh);
            this.GrpBxJobCheckers.Controls.Add(this.tSCmbBxJobStates);
            this.GrpBxJobCheckers.Controls.Add(this.tSLblJobStates);
            this.GrpBxJobCheckers.Controls.Add(this.groupBoxCheckers);
            this.GrpBxJobCheckers.Controls.Add(this.groupTopics);
            this.GrpBxJobCheckers.Name = "GrpBxJobCheckers";
            this.GrpBxJobCheckers.TabStop = false;
            // 
            // tSBrnExport
            // 
            _resources.ApplyResources(this.tSBrnExport, "tSBrnExport");
            this.tSBrnExport.Name = "tSBrnExport";
            this.tSBrnExport.Click += new EventHandler(this.tSBrnExport_Click);
            // 
            // tSBrnImport
            // 
            _resources.ApplyResources(this.tSBrnImport, "tSBrnImport");
            this.tSBrnImport.Name = "tSBrnImport";
            this.tSBrnImport.Click += new EventHandler(this.tSBrnImport_Click);
            // 
            // tSBrnRefresh
            // 
            _resources.ApplyResources(this.tSBrnRefresh, "tSBrnRefresh");
            this.tSBrnRefresh.Name = "tSBrnRefresh";
            this.tSBrnRefresh.Click += new EventHandler(this.tSBrnRefresh_Click);
            // 
            // tSCmbBxJobStates
            // 
            this.tSCmbBxJobStates.DropDownStyle = ComboBoxStyle.DropDownList;
            _resources.ApplyResources(this.tSCmbBxJobStates, "tSCmbBxJobStates");
            this.tSCmbBxJobStates.Name = "tSCmbBxJobStates";
            this.tSCmbBxJobStates.SelectedIndexChanged += new EventHandler(this.tSCmbBxJobStates_SelectedIndexChanged);
            // 
            // tSLblJobStates
            // 
            _resources.ApplyResources(this.tSLblJobStates, "tSLblJobStates");
            this.tSLblJobStates.Name = "tSLblJobStates";
            // 
            // groupBoxCheckers
            // 
            _resources.ApplyResources(this.groupBoxCheckers, "groupBoxCheckers");
            this.groupBoxCheckers.Controls.Add(this.TreeCheckers);
            this.groupBoxCheckers.Name = "groupBoxCheckers";
            this.groupBoxCheckers.TabStop = false;
            // 
            // groupTopics
            // 
            _resources.ApplyResources(this.groupTopics, "groupTopics");
            this.groupTopics.Controls.Add(this.TreeTopics);
            this.groupTopics.Name = "groupTopics";
            this.groupTopics.TabStop = false;
            // 
            // JobCheckersAdminPage
            // 
            _resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GrpBxJobCheckers);
            this.Name = "JobCheckersAdminPage";
            this.ActivatedFirstTime += new EventHandler(this.JobStateChangeCheckerAdminPage_ActivatedFirstTime);
            this.GrpBxJobCheckers.ResumeLayout(false);
            this.groupBoxCheckers.ResumeLayout(false);
            this.groupTopics.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Designer
    }

    /// <summary>
    /// Combo box entry for a single job state; the combo box displays its ToString, the state name.
    /// </summary>
    class JobStateComboBoxItem
    {
        private JobState _state;
        public JobStateComboBoxItem(JobState state)
        {
            this._state = state;
        }

        public string Name
        {
            get
            {
                return this._state.Name;
            }
        }

        public JobState State
        {
            get
            {
                return this._state;
            }
            set
            {
                this._state = value;
            }
        }

        public override string ToString()
        {
            return this._state.Name;
        }
    }

    /// <summary>
    /// Combo box entry for a transition, displayed as predecessor name, "-&gt;", successor name;
    /// Name and ToString build the same text.
    /// </summary>
    class JobStateTransitionComboBoxItem
    {
        private JobStateTransition _stateTransition;
        public JobStateTransitionComboBoxItem(JobStateTransition stateTransition)
        {
            this._stateTransition = stateTransition;
        }

        public string Name
        {
            get
            {
                return _stateTransition.PredecessorState.Name + "->" + _stateTransition.SuccessorState.Name;
            }
        }

        public JobStateTransition StateTransition
        {
            get
            {
                return this._stateTransition;
            }
            set
            {
                this._stateTransition = value;
            }
        }

        public override string ToString()
        {
            return this._stateTransition.PredecessorState.Name + "->" + _stateTransition.SuccessorState.Name;
        }
    }
}
