using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using BELDERIX.IM.CH.Interlis2.Controler;
using BELDERIX.IM.CH.Interlis2.DbTables;
using BELDERIX.IM.CH.Interlis2.InterlisExport;
using log4net;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Workflows;

namespace BELDERIX.IM.CH.Interlis2.UI
{
    /// <summary>
    /// Class for handling the export dialog
    /// </summary>
    public partial class ExportForm : UserControl
    {
        #region private members
        private WorkflowSupport workflowsupport;
        private Interlis2ExportSettings exportSettings;
        private ILog mapLogger;
        private XtfExportData exportData;
        private bool initComplete = false;
        private IliModel selectedIliModel;
        private ExportProgressBarDialog exportProgressBarDialog;
        #endregion

        #region logic
        /// <summary>
        /// Constructor for ExportForm.
        /// </summary>
        /// <param name="wfsupport">Workflow support for Map3D.</param>
        public ExportForm(WorkflowSupport wfsupport)
        {
            InitializeComponent();
            workflowsupport = wfsupport;
            exportData = new XtfExportData(workflowsupport.Document.Connection);
        }

        /// <summary>
        /// The exportform load method.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">An EventArgs that contains no event data.</param>
        private void ExportForm_Load(object sender, EventArgs e)
        {
            // Load runs once the control has a handle; the logger, settings and model list are all
            // created here, so no handler that touches them may fire before this method.
            mapLogger = LogManager.GetLogger(this.GetType());
            exportSettings = Interlis2ExportSettings.GetInstance(workflowsupport.Document, Autodesk.Map.IM.Settings.Dependency.Document);
            // Setting DataSource selects the first item and raises SelectedIndexChanged, which
            // builds the tree for that model before the saved model is looked up.
            interlisDataModelComboBox.DataSource = IliModel.GetAll(workflowsupport.Document.Connection);
            interlisDataModelComboBox.DisplayMember = nameof(IliModel.DisplayName);
            RestoreSavedUiSelectionsFromSettings();
            // initComplete stays false while the saved selections are restored, so the
            // SelectedIndexChanged and TextChanged events raised by that restore do not push a
            // half-restored state into exportData; the single call below then copies the complete
            // state.
            initComplete = true;
            SaveSelectionToXtfExportData();
        }

        /// <summary>
        /// Closes the export user control.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">An EventArgs that contains no event data.</param>
        private void CloseExport_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closes the export user control.
        /// </summary>
        private void Close()
        {
            Dispose();
            workflowsupport.WorkflowExplorerFlyIn.HideUserControls();
        }

        /// <summary>
        /// Opens the xtf path selection dialog and saves the path for the Output parameters.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">An EventArgs that contains no event data.</param>
        private void SelectXtfExportPath_Click(object sender, EventArgs e)
        {
            Tuple<bool, string> exportPath = SelectExportPath(true);
            if (exportPath.Item1)
            {
                xtfExportPathTextBox.Text = exportPath.Item2;
            }
        }

        /// <summary>
        /// Opens the log path selection dialog and saves the path for the Output parameters.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">An EventArgs that contains no event data.</param>
        private void SelectLogFilePath_Click(object sender, EventArgs e)
        {
            Tuple<bool, string> exportPath = SelectExportPath(false);
            if (exportPath.Item1)
            {
                logFilePathTextBox.Text = exportPath.Item2;
            }
        }

        /// <summary>
        /// Opens the save file dialog, the save option and initial directory are settet and file paht, name and extension are returned
        /// </summary>
        /// <param name="isXtfFile">true if the path to the export path should be created, false if the path to the logfile should be created.</param>
        /// <returns>tuple of boolean and string, the boolean show if the ShowDialog returns ok otherwise if would return false and an empty string, id the Show dialog return OK, it wil return true and the seted itempath</returns>
        private Tuple<bool, string> SelectExportPath(bool isXtfFile)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            if (isXtfFile)
            {
                saveFileDialog.Filter = string.Format("{0} (*.xtf)|*.xtf", Properties.Resources.FileSaveDialogXtfFileFilterName);
                saveFileDialog.DefaultExt = "xtf";
                if (Directory.Exists(exportSettings.GetDirectoryFromXtfPath()))
                {
                    saveFileDialog.InitialDirectory = exportSettings.GetDirectoryFromXtfPath();
                }
            }
            else
            {
                saveFileDialog.Filter = string.Format("{0} (*.txt)|*.txt", Properties.Resources.FileSaveDialogLogFileFilterName);
                saveFileDialog.DefaultExt = "txt";
                if (Directory.Exists(exportSettings.GetDirectoryFromLogPath()))
                {
                    saveFileDialog.InitialDirectory = exportSettings.GetDirectoryFromLogPath();
                }
                else if (Directory.Exists(exportSettings.GetDirectoryFromXtfPath()))
                {
                    saveFileDialog.InitialDirectory = exportSettings.GetDirectoryFromXtfPath();
                }
            }
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                return new Tuple<bool, string>(true, saveFileDialog.FileName);
            }
            return new Tuple<bool, string>(false, string.Empty);
        }

        /// <summary>
        /// Called right after the text of the label has changed, prooves the textbox and saves the interlis file path if the path is valide.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">An EventArgs that contains no event data.</param>
        private void XtfExportPath_TextChanged(object sender, EventArgs e)
        {
            // The path stored in the settings equals the text box text after a restore or after a
            // valid edit; in that case validation and the copy into exportData are skipped. An
            // empty stored path never matches, so the first text always goes through validation.
            if (!string.IsNullOrEmpty(exportSettings.PathXtfFile) && exportSettings.PathXtfFile.Equals(xtfExportPathTextBox.Text))
            {
                //prevent unnecessary saves
                return;
            }
            SetOutputFile();
            SaveSelectionToXtfExportData();
        }

        /// <summary>
        /// Called right after the text of the label has changed, prooves the textbox and saves the log file path if the path is valide.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">An EventArgs that contains no event data.</param>
        private void LogFilePath_TextChanged(object sender, EventArgs e)
        {
            // Same rule as for the xtf path: an unchanged, non-empty stored log path skips
            // validation.
            if (!string.IsNullOrEmpty(exportSettings.PathLogFile) && exportSettings.PathLogFile.Equals(logFilePathTextBox.Text))
            {
                //prevent unnecessary saves
                return;
            }
            SetLogFile();
            SaveSelectionToXtfExportData();
        }

        /// <summary>
        /// proove the textbox val and save the interlis file path if the path is valide.
        /// </summary>
        private void SetOutputFile()
        {
            // On any validation failure the error is shown next to the box and both the settings
            // and exportData keep their previous file, but an export is refused while the error is
            // shown.
            string interlisFilePath = xtfExportPathTextBox.Text;
            // no path, only file name
            if (string.IsNullOrEmpty(interlisFilePath) || string.IsNullOrWhiteSpace(interlisFilePath))
            {
                InputErrorProvider.SetError(xtfExportPathTextBox, Properties.Resources.XtfExportDataValidInterlisDataFileNeeded);
                return;
            }
            // file extension has to be ".xtf"
            if (!interlisFilePath.EndsWith(".xtf"))
            {
                InputErrorProvider.SetError(xtfExportPathTextBox, Properties.Resources.XtfExportDataValidInterlisDataFileExtentionsIsNotValid);
                return;
            }

            string errorMessage = string.Empty;
            // Only the form of the path is checked here; the file and its folder need not exist.
            FileInfo fInfo = GetFileInfo(xtfExportPathTextBox.Text, out errorMessage);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                InputErrorProvider.SetError(xtfExportPathTextBox, errorMessage);
                return;
            }

            // everything is ok
            InputErrorProvider.SetError(xtfExportPathTextBox, string.Empty);
            exportSettings.PathXtfFile = interlisFilePath;
            exportData.OutputFile = fInfo;
        }

        /// <summary>
        /// proove the textbox val and save the log file path if the path is valide.
        /// </summary>
        private void SetLogFile()
        {
            string logFilePath = logFilePathTextBox.Text;
            // no path and extension, only file name
            if (string.IsNullOrEmpty(logFilePath) || string.IsNullOrWhiteSpace(logFilePath))
            {
                InputErrorProvider.SetError(logFilePathTextBox, Properties.Resources.XtfExportDataValidLogFileNeeded);
                return;
            }
            string errorMessage = string.Empty;
            FileInfo fInfo = GetFileInfo(logFilePathTextBox.Text, out errorMessage);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                InputErrorProvider.SetError(logFilePathTextBox, errorMessage);
                return;
            }
            // everything is ok
            InputErrorProvider.SetError(logFilePathTextBox, string.Empty);
            exportSettings.PathLogFile = logFilePath;
            exportData.LogFile = fInfo;
        }

        /// <summary>
        /// Tests if the string has a valid vormat for a path, file name and extension.
        /// </summary>
        /// <param name="path">Path is the path that should be tested</param>
        /// <param name="errorMessage">error message would be set if the path ad no valid format</param>
        /// <returns>null if path class can not be set with the given object, otherwise path class</returns>
        private FileInfo GetFileInfo(string path, out string errorMessage)
        {
            FileInfo fileInfo = null;
            try
            {
                fileInfo = new System.IO.FileInfo(path);
                // errorMessage is assigned in every branch, as an out parameter requires; any
                // other exception type is not caught and reaches the caller.
                errorMessage = string.Empty;
            }
            catch (ArgumentException e)
            {
                errorMessage = e.Message;
            }
            catch (System.Security.SecurityException e)
            {
                errorMessage = e.Message;
            }
            catch (UnauthorizedAccessException e)
            {
                errorMessage = e.Message;
            }
            catch (System.IO.PathTooLongException e)
            {
                errorMessage = e.Message;
            }
            catch (NotSupportedException e)
            {
                errorMessage = e.Message;
            }
            return fileInfo;
        }
        #endregion

        /// <summary>
        /// Database tree view logic for the InterlisDataModel
        /// </summary>
        #region Database
        /// <summary>
        /// Called right after the selected item in DataModelComboBox has changed, sets the selectedDataModelComboBoxItem and calls the GetTreeView.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">An EventArgs that contains no event data.</param>
        private void InterlisDataModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedIliModel = interlisDataModelComboBox.SelectedItem as IliModel;
            if (selectedIliModel == null)
            {
                return;
            }
            GetTreeView();
            SaveSelectionToXtfExportData();
        }

        /// <summary>
        /// Creates and loads the treeview (topicsAndClassesTreeView)
        /// </summary>
        private void GetTreeView()
        {
            // Clears and rebuilds the whole tree for the selected model, so every node starts
            // checked. The hierarchy is always model > topic > table, and CheckLastUsedTreeNodes
            // and UnchekAllNodesInTreeView rely on those three levels.
            if (selectedIliModel == null)
            {
                return;
            }
            try
            {
                topicsAndClassesTreeView.SuspendLayout();
                topicsAndClassesTreeView.Nodes.Clear();

                TreeNode treeModelNode = GetTreeNode(selectedIliModel.ModelName);
                topicsAndClassesTreeView.Nodes.Add(treeModelNode);

                foreach (IliTopic topic in selectedIliModel.GetIliTopics())
                {
                    TreeNode treeTopicNode = GetTreeNode(topic);
                    treeModelNode.Nodes.Add(treeTopicNode);
                    foreach (IliTable table in topic.GetIliTables())
                    {
                        // Tables without a feature class are logged and left out of the tree, so
                        // they can never be selected or exported.
                        if(table.FeatureClass == null)
                        {
                            mapLogger.ErrorFormat(Properties.Resources.norlavan21001msg, Properties.Resources.genModulName, table.Id, table.FClassName);
                            continue;
                        }
                        else
                        {
                            TreeNode treeTableNode = GetTreeNode(table);
                            treeTopicNode.Nodes.Add(treeTableNode);
                        }
                    }
                }
                treeModelNode.Expand();
            }
            catch(Exception e)
            {
                // Any failure while building the tree is discarded and leaves a partly filled
                // tree; ResumeLayout in finally runs either way.
                e.ToString();
            }
            finally
            {
                topicsAndClassesTreeView.ResumeLayout();
            }
        }

        /// <summary>
        /// Creates a TreeNode by using the name of the topicClass.
        /// </summary>
        /// <param name="iliTopic"></param>
        /// <returns></returns>
        private TreeNode GetTreeNode(IliTopic iliTopic)
        {
            TreeNode treeNode = GetTreeNode(iliTopic.IliTopicName);
            treeNode.Tag = iliTopic;
            return treeNode;
        }

        /// <summary>
        /// Creates a TreeNode by using the name of the tableClass.
        /// </summary>
        /// <param name="iliTable"></param>
        /// <returns></returns>
        private TreeNode GetTreeNode(IliTable iliTable)
        {
            TreeNode treeNode = GetTreeNode(iliTable.IliTableName);
            treeNode.Tag = iliTable;
            return treeNode;
        }

        /// <summary>
        /// New nodes start checked, so a freshly selected model exports everything unless the saved
        /// selection narrows it.
        /// </summary>
        private TreeNode GetTreeNode(string name)
		{
            var node = new TreeNode(name)
            {
                Checked = true
            };

            return node;
		}
        
        /// <summary>
        /// Checks the tree nodes of the tables that were selected in the last export.
        /// </summary>
        /// <param name="lastModelSelection"></param> 
        private void CheckLastUsedTreeNodes(ExportModelSelection lastModelSelection)
        {
            if (lastModelSelection == null)
            {
                return;
            }

            if (topicsAndClassesTreeView.Nodes.Count > 0)
            {
                var rootNode = topicsAndClassesTreeView.Nodes[0];
                UnchekAllNodesInTreeView(rootNode);
                foreach (TreeNode topicNode in rootNode.Nodes)
                {
                    foreach (TreeNode table in topicNode.Nodes)
                    {
                        var iliClass = table.Tag as IliTable;
                        if(iliClass != null)
                        {
                            if (lastModelSelection.CheckedTableIds.Contains(iliClass.Id))
                            {
                                CheckUncheckParents(table, true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uncheks all nodes, tables and topics.
        /// </summary>
        /// <param name="rootNode"></param>
        private void UnchekAllNodesInTreeView(TreeNode rootNode)
        {
            foreach (TreeNode topic in rootNode.Nodes)
            {
                foreach (TreeNode table in topic.Nodes)
                {
                    table.Checked = false;
                }
                topic.Checked = false;
            }
            rootNode.Checked = false;
        }

        /// <summary>
        /// Gets the selected tables(IliClass) of the selected model.
        /// </summary>
        /// <returns>a collection with the selected tables.</returns>
        private ICollection<IliTable> GetSelectedTables()
        {
            ICollection<IliTable> checkedTables = new System.Collections.Generic.List<IliTable>();
            GetSelectedTablesRecusively(topicsAndClassesTreeView.Nodes, checkedTables);
            return checkedTables;
        }

        /// <summary>
        /// Collects checked nodes whose Tag is an IliTable at any depth; checked topic and model
        /// nodes add nothing by themselves.
        /// </summary>
        private static void GetSelectedTablesRecusively(TreeNodeCollection nodes, ICollection<IliTable> tables)
        {
            foreach (TreeNode node in nodes)
            {
                var feat = node.Tag as IliTable;
                if(node.Checked && feat != null)
                {
                    tables.Add(feat);
                }
                GetSelectedTablesRecusively(node.Nodes, tables);
            }
        }
        #endregion

        #region TreeView
        /// <summary>
        /// Sets the checked state of all child nodes of the given node.
        /// </summary>
        /// <param name="treeNode">root node</param>
        /// <param name="isNodeChecked">new checked state</param>
        private void CheckAllChildNodes(TreeNode treeNode, bool isNodeChecked)
        {
            foreach (TreeNode childNode in treeNode.Nodes)
            {
                childNode.Checked = isNodeChecked;
                if (childNode.Nodes.Count > 0)
                {
                    CheckAllChildNodes(childNode, isNodeChecked);
                }
            }
        }

        /// <summary>
        /// Checks or unchecks the node and all its parent nodes.
        /// </summary>
        /// <param name="node">node</param>
        /// <param name="isNodeChecked">new checked state</param>
        private void CheckUncheckParents(TreeNode node, bool isNodeChecked)
        {
            node.Checked = isNodeChecked;
            if (node.Parent != null)
            {
                CheckUncheckParents(node.Parent, isNodeChecked);
            }
        }

        private void TopicsAndClassesTreeView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // The selection is cleared before each check change.
            topicsAndClassesTreeView.SelectedNode = null;
        }

        private void TopicsAndClassesTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Programmatic Checked changes raise AfterCheck with Action Unknown, so the cascades
            // below run only for user clicks; this also keeps the recursive Checked changes they
            // make from cascading again.
            if (e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.ByKeyboard)
            {
                bool? isChecked = e.Node.Checked;

                CheckAllChildNodes(e.Node, isChecked.Value);
                // Checking a node checks all its children and all its parents. Unchecking only
                // clears the children, so a topic stays checked after its last table is unchecked;
                // that does no harm because only table nodes are exported.
                if (isChecked == true)
                {
                    CheckUncheckParents(e.Node, isChecked.Value);
                }
            }
        }
        #endregion

        #region Export
        /// <summary>
        /// Method for starting the Interlis2 export
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">An EventArgs that contains no event data.</param>
        private void RunExport_Click(object sender, EventArgs e)
        {
            SaveSelectionToXtfExportData();
            string errorResult;
            string xtfPathError = InputErrorProvider.GetError(xtfExportPathTextBox);
            if (!string.IsNullOrEmpty(xtfPathError))
            {
                MessageBox.Show(xtfPathError, Properties.Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // SaveSelectionToXtfExportData runs first so the check sees the current tree and
            // paths, not the state from the last text change.
            if (!exportData.IsValidData(out errorResult))
            {
                // input data is not valid, show error
                MessageBox.Show(errorResult, Properties.Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            exportProgressBarDialog = new ExportProgressBarDialog();
            exportProgressBarDialog.StatusDisplay = new ExportProgressDataWpf(exportProgressBarDialog.Dispatcher);

            using (var exportWorker = new System.ComponentModel.BackgroundWorker())
            {
                exportWorker.DoWork += ExportWorker_DoWork;
                exportWorker.RunWorkerCompleted += ExportWorker_Done;
                exportProgressBarDialog.StatusDisplay.StartTimer();

                // The worker starts only once the WPF dialog has loaded, because ShowDialog blocks
                // until the dialog closes; starting earlier could let the completed handler call
                // Close on a window not yet shown.
                exportProgressBarDialog.Loaded += (sendera, ea) =>
                {
                    exportWorker.RunWorkerAsync(exportProgressBarDialog.StatusDisplay);
                };
                exportProgressBarDialog.ShowDialog();
            }
        }
        /// <summary>
        /// Runs on a worker thread and must not touch the WinForms controls; exportData was filled
        /// on the UI thread before the start. An empty result means success, so an exception is
        /// reported with its message and thus shown to the user as a warning.
        /// </summary>
        private void ExportWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            ExportProgressDataWpf progress = (ExportProgressDataWpf)e.Argument;
            String result;
            try
            {
                XTFExport xTFExport = new XTFExport(exportData);
                result = xTFExport.Run(progress);
                e.Result = result;
            }
            catch (Exception ex)
            {
                e.Result = string.IsNullOrEmpty(ex.Message) ? ex.GetType().Name : ex.Message;
            }
        }

        /// <summary>
        /// Called when the exportWorker has finished, shows the result message.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">An EventArgs that contains no event data.</param>
        private void ExportWorker_Done(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted runs on the UI thread that started the worker, so closing the
            // dialog here ends ShowDialog in RunExport_Click.
            exportProgressBarDialog.StatusDisplay.StopTimer();
            exportProgressBarDialog.Close();
            try
            {
                // The selection is saved to the document only after an export has run; a failure
                // to save is logged and does not hide the export result.
                SaveUiSelectionToSettings();
            }
            catch (Exception ex)
            {
                mapLogger.Warn(Properties.Resources.ExportFinishedWarnSaveSettings);
                mapLogger.Debug(ex.Message);
            }

            // Any non-empty string from the export is taken as a warning text and shown as such.
            string exportResult = e.Result.ToString();
            if (String.IsNullOrEmpty(exportResult))
            {

                MessageBox.Show(string.Format("{0}\n{1}", Properties.Resources.ExportFinishedSuccessfully, Properties.Resources.ExportFinishedLogFileMessage), Properties.Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(string.Format("{0}\n{1}", exportResult, Properties.Resources.ExportFinishedLogFileMessage), Properties.Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region save settings
        /// <summary>
        /// Save the latest selections made in the UI to the exportData object and to the map document
        /// </summary>
        private void SaveSelectionToXtfExportData()
        {
            if (!initComplete)
            {
                return;
            }
            exportData.Model = selectedIliModel;
            exportData.SetSelectedTables(GetSelectedTables());
            SetOutputFile();
            SetLogFile();
        }

        /// <summary>
        /// Update and save the ExportSettings object with the latest selections made in the UI
        /// </summary>
        private void SaveUiSelectionToSettings()
        {
            // When no model is selected, the earlier model selection stays in the settings and
            // only the rest is saved.
            if (selectedIliModel != null)
            {
                exportSettings.ExportModelSelection.ModelId = selectedIliModel.Id;
                System.Collections.Generic.List<long> checkedTableIds = new System.Collections.Generic.List<long>();
                foreach (var table in GetSelectedTables())
                {
                    checkedTableIds.Add(table.Id);
                }
                exportSettings.ExportModelSelection.CheckedTableIds = checkedTableIds;
            }

            exportSettings.Save(Autodesk.Map.IM.Settings.Dependency.Document);
        }
        
        /// <summary>
        /// Load previous UI selections.
        /// </summary>
        private void RestoreSavedUiSelectionsFromSettings()
        {
            exportSettings.LoadSettings(Autodesk.Map.IM.Settings.Dependency.Document);

            long lastIliModelId = exportSettings.ExportModelSelection.ModelId;
            bool found = false;
            // If the saved id matches no model, the combo box keeps the first entry chosen by the
            // data binding and all its nodes stay checked.
            foreach (IliModel model in this.interlisDataModelComboBox.Items)
            {
                if (model.Id == lastIliModelId)
                {
                    found = true;
                    selectedIliModel = model;
                    // Setting SelectedItem rebuilds the tree for this model with every node
                    // checked, so the saved checks must be applied after this loop.
                    this.interlisDataModelComboBox.SelectedItem = model;
                }
            }

            if (found)
            {
                ExportModelSelection lastSelection = exportSettings.ExportModelSelection;
                if (lastSelection != null && lastSelection.CheckedTableIds.Count > 0)
                {
                    if (lastSelection.ModelId == selectedIliModel.Id)
                    {
                        CheckLastUsedTreeNodes(lastSelection);
                    }
                }
            }

            // A saved path is put back only if its folder still exists; otherwise the box stays
            // empty and the path must be chosen again.
            if (Directory.Exists(exportSettings.GetDirectoryFromXtfPath()))
            {
                xtfExportPathTextBox.Text = exportSettings.PathXtfFile;
            }
            if (Directory.Exists(exportSettings.GetDirectoryFromLogPath()))
            {
                logFilePathTextBox.Text = exportSettings.PathLogFile;
            }
        }
        #endregion
    }

    /// <summary>
    /// Console progress display. The bar runs from 0 to 100 and is stepped from the feature
    /// counter.
    /// </summary>
    internal class ExportProgressDataCommandLine : ConsoleStatusDisplay, IExportProgressData
    {

        private bool counterModeSingle = false;
        private int featureCounter = 0;
        private int allFeatureCounter = 0;
        private string iliModel = "-";
        private string iliTopic = "-";
        private string iliClass = "-";
        private string elapsedTime = "00:00:00";

        internal ExportProgressDataCommandLine(bool timerEnabled)
            : base(timerEnabled)
        {
            base.Minimum = 0;
            base.Maximum = 100;
        }

        /// <summary>
        /// Returns the formatted output messages.
        /// </summary>
        /// <param name="percentageCompleted">Completed percentage</param>
        /// <returns>Formatted message</returns>
        protected override string GetFormattedOutputMessage(double percentageCompleted)
        {
            string status;
            // Without a class name only the percentage is printed. The class starts as "-", so the
            // name form is used until the class is set to empty.
            if (string.IsNullOrEmpty(IliClass))
            {
                status = string.Format(
                    System.Globalization.CultureInfo.CurrentCulture,
                    Properties.Resources.ExportProgressDataCommandLineOnlyPercentage,
                    percentageCompleted);
            }
            else
            {
                status = string.Format(
                    System.Globalization.CultureInfo.CurrentCulture,
                    Properties.Resources.ExportProgressDataCommandLinePercentageWithProcessing,
                    percentageCompleted,
                    IliClass);
            }
            return status;
        }

        /// <summary>
        /// Setter for IliModel name
        /// </summary>
        public string IliModel
        {
            get { return iliModel; }
            set { iliModel = value; }
        }

        /// <summary>
        /// Setter for the IliTopic name
        /// </summary>
        public string IliTopic
        {
            get { return iliTopic; }
            set { iliTopic = value; }
        }

        /// <summary>
        /// Setter for the IliClass/IliTable name
        /// </summary>
        public string IliClass
        {
            get { return iliClass; }
            set { iliClass = value; }
        }

        /// <summary>
        /// Setter for the actual exported feature counter
        /// </summary>
        public int FeatureCounter
        {
            get { return featureCounter; }
            set
            {
                // Setting the same value again does not step. With more than 20 features only
                // every tenth feature steps the bar; for example 35 features give steps at 10, 20
                // and 30.
                if (featureCounter != value)
                {
                    featureCounter = value;
                    if (counterModeSingle)
                    {
                        base.PerformStep();
                    }
                    else
                    {
                        if (featureCounter % 10 == 0)
                        {
                            base.PerformStep();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Setter for the maximum feature counter
        /// </summary>
        public int AllFeatureCounter
        {
            get { return allFeatureCounter; }
            set
            {
                allFeatureCounter = value;
                // A new total resets the bar to 0 and picks the step mode for that total.
                base.Value = 0;
                SetCounterMode();
            }
        }

        /// <summary>
        /// Setter for the elapsed time
        /// </summary>
        public string ElapsedTime
        {
            get { return elapsedTime; }
            set
            {
                if (elapsedTime != value)
                {
                    elapsedTime = value;
                }
            }
        }

        /// <summary>
        /// Resets the feature counter
        /// </summary>
        public void ResetFeatureCounter()
        {
            // The total is reset first, so the counter mode is chosen for a total of zero (single
            // steps) before the counter is cleared.
            AllFeatureCounter = 0;
            FeatureCounter = 0;
        }

        /// <summary>
        /// Increments the feature counter
        /// </summary>
        public void FeatureCounterSetStep()
        {
            FeatureCounter++;
        }

        private void SetCounterMode()
        {
            // More than 20 features counts in blocks of ten; 20 or fewer step once per feature.
            if (allFeatureCounter > 20)
            {
                counterModeSingle = false;
            }
            else
            {
                counterModeSingle = true;
            }
        }

    }
}
