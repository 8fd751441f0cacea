/*
 * A WinForms user control shown in a workflow fly-in lets the user pick an INTERLIS model, tick
 * its topics and tables in a checkbox tree, and enter an xtf output path and a log file path. It
 * then runs an xtf export on a background worker behind a modal progress dialog. On load it reads
 * per-user settings, fills the model combo box, builds the tree for the chosen model, and restores
 * the last checked tables and paths. The initComplete flag stops the handlers fired during that
 * restore from writing into the shared XtfExportData. Later changes are validated and copied into
 * that object, and each finished export writes the model and table selection back to the settings.
 * The control also follows host theme changes.
 */
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;
using Autodesk.Map.IM.Util;
using Autodesk.Map.IM.Workflows;
using AcMapThemeUtilMgd;
using BELDERIX.IM.CH.Interlis2.Controler;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using BELDERIX.IM.CH.Interlis2.InterlisExport;
using BELDERIX.IM.CH.Interlis2Export.InterlisExport;
using BELDERIX.IM.CH.Interlis2.UI;
using BELDERIX.IM.CH.Interlis2.DbTables;
using BELDERIX.IM.CH.Interlis2.Properties;

namespace BELDERIX.IM.CH.Interlis2Export.UI
{
	//==========================================================================	
	// ExportForm supports the export of the selected model topics 
	// and classes to an xtf file.
	//==========================================================================	
	public class ExportForm : UserControl, IThemeChange
	{
		#region private Variables
		//----------------------------------------------------------------------
		//...................................................................Controler
		private WorkflowSupport workflowsupport;
		/// <summary>
		/// Per-user export settings. They are only assigned in ExportForm_Load, so handlers that
		/// read them assume the control has been loaded.
		/// </summary>
		private Interlis2ExportSettings exportSettings;
		private ILog mapLogger;
		//...................................................................panels
		private XtfExportData exportData;
		/// <summary>
		/// Stays false while ExportForm_Load fills and restores the UI.
		/// SaveSelectionToXtfExportData ignores calls until it turns true, so partial state from
		/// the restore is never pushed into exportData.
		/// </summary>
		private bool initComplete;
		/// <summary>
		/// The model whose topics and tables the tree currently shows. It is null until a combo box
		/// item is selected.
		/// </summary>
		private IliModel selectedIliModel;
		//...................................................................porgressbar
		private ExportProgressBarDialog exportProgressBarDialog;
		#endregion

		//----------------------------------------------------------------------

		#region Constructor
		/// <summary>
		/// Construktor
		/// </summary>
		//......................................................................
		public ExportForm(WorkflowSupport wfsupport)
		{            
			InitializeComponent();
			#region allow DPI to work
			// These run after InitializeComponent, which sets AutoScaleMode to Inherit. They
			// switch the control to DPI scaling against the standard DPI, and PerformLayout
			// applies the new scaling at once.
			this.AutoScaleDimensions = new System.Drawing.SizeF(Autodesk.Map.IM.Forms.ControlHiPPIHelper.StandardDPIX, Autodesk.Map.IM.Forms.ControlHiPPIHelper.StandardDPIY);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.PerformLayout();
			#endregion //allow DPI to work
			// Subscribes to theme changes before the first UpdateTheme. Dispose removes the
			// subscription again. UpdateTheme needs the controls created by InitializeComponent.
			Register();
			UpdateTheme();
			workflowsupport = wfsupport;
			// Created once per control from the document connection. The handlers below fill it
			// step by step, and the background export reads it.
			exportData = new XtfExportData(workflowsupport.Document.Connection);
			this.Load += ExportForm_Load;
		}
		#endregion

		#region Methods
		//----------------------------------------------------------------------
		// ExportForm load Methode
		//......................................................................
		private void ExportForm_Load(object sender, EventArgs e)
		{
			mapLogger = LogManager.GetLogger(GetType());
			exportSettings = Interlis2ExportSettings.GetInstance(workflowsupport.Document, Autodesk.Map.IM.Settings.Dependency.UserDocument);
			interlisDataModelComboBox.DataSource = IliModel.GetAll(workflowsupport.Document.Connection);
			interlisDataModelComboBox.DisplayMember = "DisplayName";
			// Setting the combo box item here fires InterlisDataModel_SelectedIndexChanged, which
			// builds the tree. Setting the path texts fires the TextChanged handlers. Because
			// initComplete is still false, none of them write to exportData yet.
			RestoreSavedUiSelectionsFromSettings();
			initComplete = true;
			// Now that the restore is finished, one call copies the model, the checked tables and
			// both validated paths into exportData.
			SaveSelectionToXtfExportData();
		}
		#region Buttons for Export Form
		//......................................................................
		/// <summary>
		/// Close Button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		//......................................................................
		private void CloseExport_Click(object sender, EventArgs e)
		{
			Close();
		}
		//......................................................................
		/// <summary>
		/// Close Methode
		/// </summary>
		//......................................................................
		private void Close()
		{
			// Disposing the control also removes it from the theme subscribers through the Dispose
			// override. The fly-in's user controls are then hidden.
			Dispose();
			workflowsupport.WorkflowExplorerFlyIn.HideUserControls();
		}

		//......................................................................
		/// <summary>
		/// Select xtf export file
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		//......................................................................
		private void SelectXtfExportPath_Click(object sender, EventArgs e)
		{
			var result = SelectExportPath(true);
			if (result.Item1)
			{
				xtfExportPathTextBox.Text = result.Item2;
			}
		}

		//......................................................................
		/// <summary>
		/// Select log file
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		//......................................................................
		private void SelectLogFilePath_Click(object sender, EventArgs e)
		{
			var result = SelectExportPath(false);
			if (result.Item1)
			{
				logFilePathTextBox.Text = result.Item2;
			}
		}

		/// <summary>
		/// Shows a save dialog and returns (true, chosen file name), or (false, empty string) if
		/// the user cancels. The start folder is the user's Personal folder unless a saved
		/// directory exists. For the log file, the log directory is tried first and then the xtf
		/// directory. For example, if there is no saved log directory and the xtf file was saved as
		/// D:\exp\a.xtf, the dialog opens in that file's folder.
		/// </summary>
		private Tuple<bool, string> SelectExportPath(bool isXtfFile)
		{
			var dialog = new SaveFileDialog();
			dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			if (isXtfFile)
			{
				dialog.Filter = string.Format("{0} (*.xtf)|*.xtf", Resources.FileSaveDialogXtfFileFilterName);
				dialog.DefaultExt = "xtf";
				if (Directory.Exists(exportSettings.GetDirectoryFromXtfPath()))
				{
					dialog.InitialDirectory = exportSettings.GetDirectoryFromXtfPath();
				}
			}
			else
			{
				dialog.Filter = string.Format("{0} (*.txt)|*.txt", Resources.FileSaveDialogLogFileFilterName);
				dialog.DefaultExt = "txt";
				if (Directory.Exists(exportSettings.GetDirectoryFromLogPath()))
				{
					dialog.InitialDirectory = exportSettings.GetDirectoryFromLogPath();
				}
				else if (Directory.Exists(exportSettings.GetDirectoryFromXtfPath()))
				{
					dialog.InitialDirectory = exportSettings.GetDirectoryFromXtfPath();
				}
			}
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				return new Tuple<bool, string>(true, dialog.FileName);
			}
			else
			{
				return new Tuple<bool, string>(false, string.Empty);
			}
		}
		//......................................................................
		/// <summary>
		/// Change xtf export path
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		//......................................................................
		private void XtfExportPath_TextChanged(object sender, EventArgs e)
		{
			// Only revalidates when the text differs from the stored path. A path is stored only
			// after it passes validation, so an invalid text keeps being checked on every
			// keystroke. The IsNullOrEmpty test comes first so that Equals is never called on a
			// null path.
			if (string.IsNullOrEmpty(exportSettings.PathXtfFile) || !exportSettings.PathXtfFile.Equals(xtfExportPathTextBox.Text))
			{
				SetOutputFile();
				SaveSelectionToXtfExportData();
			}
		}
		//......................................................................
		/// <summary>
		/// Change log file path
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <see cref="LogFilePath_TextChanged"/>
		//......................................................................
		private void LogFilePath_TextChanged(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(exportSettings.PathLogFile) || !exportSettings.PathLogFile.Equals(logFilePathTextBox.Text))
			{
				SetLogFile();
				SaveSelectionToXtfExportData();
			}
		}

		/// <summary>
		/// Validates the xtf text box and shows any problem through InputErrorProvider. On failure
		/// it returns early, so exportSettings and exportData keep their previous path. Only a
		/// valid path clears the error and updates both objects.
		/// </summary>
		private void SetOutputFile()
		{
			var path = xtfExportPathTextBox.Text;
			if (string.IsNullOrEmpty(path) || string.IsNullOrWhiteSpace(path))
			{
				InputErrorProvider.SetError(xtfExportPathTextBox, Resources.XtfExportDataValidInterlisDataFileNeeded);
				return;
			}
			else if (!path.EndsWith(".xtf"))
			{
				InputErrorProvider.SetError(xtfExportPathTextBox, Resources.XtfExportDataValidInterlisDataFileExtentionsIsNotValid);
				return;
			}
			string errorMessage = string.Empty;
			var fileInfo = GetFileInfo(xtfExportPathTextBox.Text, out errorMessage);
			if (!string.IsNullOrEmpty(errorMessage))
			{
				InputErrorProvider.SetError(xtfExportPathTextBox, errorMessage);
				return;
			}

			// Clearing the error text matters: RunExport_Click reads this error to decide whether
			// the export may start.
			InputErrorProvider.SetError(xtfExportPathTextBox, string.Empty);

			exportSettings.PathXtfFile = path;
			exportData.OutputFile = fileInfo;

			
		}

		/// <summary>
		/// Works like SetOutputFile but without an extension check, so any non-blank name that
		/// FileInfo accepts becomes the log file.
		/// </summary>
		private void SetLogFile()
		{
			var path = logFilePathTextBox.Text;
			if (string.IsNullOrEmpty(path) || string.IsNullOrWhiteSpace(path))
			{
				InputErrorProvider.SetError(logFilePathTextBox, Resources.XtfExportDataValidLogFileNeeded);
				return;
			}

			string errorMessage = string.Empty;
			var fileInfo = GetFileInfo(logFilePathTextBox.Text, out errorMessage);
			if (!string.IsNullOrEmpty(errorMessage))
			{
				InputErrorProvider.SetError(logFilePathTextBox, errorMessage);
				return;
			}

			InputErrorProvider.SetError(logFilePathTextBox, string.Empty);

			exportSettings.PathLogFile = path;
			exportData.LogFile = fileInfo;
		}

		/// <summary>
		/// The FileInfo constructor does not require the file to exist. It throws for malformed,
		/// too long, unsupported or unauthorized paths. Each such exception becomes errorMessage
		/// with a null result. A valid path returns the FileInfo with an empty message.
		/// </summary>
		private FileInfo GetFileInfo(string path, out string errorMessage)
		{
			FileInfo fileInfo = null;
			try
			{
				fileInfo = new FileInfo(path);
				errorMessage = string.Empty;
			}
			catch (ArgumentException ex)
			{
				errorMessage = ex.Message;
			}
			catch (System.Security.SecurityException ex)
			{
				errorMessage = ex.Message;
			}
			catch (UnauthorizedAccessException ex)
			{
				errorMessage = ex.Message;
			}
			catch (PathTooLongException ex)
			{
				errorMessage = ex.Message;
			}
			catch (NotSupportedException ex)
			{
				errorMessage = ex.Message;
			}

			return fileInfo;
		}
		#endregion
		#region tree view export area 
		//......................................................................
		/// <summary>
		/// ComoboBox select of Interlis Data Model
		/// and refresh Tree View of Labels
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		//......................................................................
		private void InterlisDataModel_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The combo box is bound to IliModel objects, so SelectedItem can be cast directly. A
			// null selection leaves the tree and exportData unchanged.
			selectedIliModel = interlisDataModelComboBox.SelectedItem as IliModel;
			if (selectedIliModel == null)
			{
				return;
			}

			GetTreeView();
			SaveSelectionToXtfExportData();
		}

		//......................................................................
		/// <summary>
		/// Get TopicsAndClassesTreeView
		/// </summary>
		//......................................................................
		private void GetTreeView()
		{
			// Rebuilds the tree with a single model root, topic nodes below it and table nodes
			// below those. Every node starts checked, so a newly chosen model exports everything
			// until the user unticks nodes. Tables without a feature class are logged and left
			// out, so they can never be selected. ResumeLayout sits in finally so layout resumes
			// even if loading fails.
			if (selectedIliModel == null)
			{
				return;
			}

			try
			{
				topicsAndClassesTreeView.SuspendLayout();
				topicsAndClassesTreeView.Nodes.Clear();

				var modelNode = GetTreeNode(selectedIliModel.ModelName);
				topicsAndClassesTreeView.Nodes.Add(modelNode);
				foreach (var iliTopic in selectedIliModel.GetIliTopics())
				{
					var topicNode = GetTreeNode(iliTopic);
					modelNode.Nodes.Add(topicNode);

					foreach (var iliTable in iliTopic.GetIliTables())
					{
						if (iliTable.FeatureClass == null)
						{
							mapLogger.ErrorFormat(Resources.norlavan21001msg, Resources.genModulName, iliTable.Id, iliTable.FClassName);
							continue;
						}
						topicNode.Nodes.Add(GetTreeNode(iliTable));
					}
				}
				modelNode.Expand();
			}
			catch (Exception e)
			{
				e.ToString();
			}
			finally
			{
				topicsAndClassesTreeView.ResumeLayout();
			}
		}

		/// <summary>
		/// The Tag holds the IliTopic or IliTable itself. GetSelectedTablesRecusively and
		/// CheckLastUsedTreeNodes read the Tag back to map check marks to tables.
		/// </summary>
		private TreeNode GetTreeNode(IliTopic iliTopic)
		{
			var topicNode = GetTreeNode(iliTopic.IliTopicName);
			topicNode.Tag = iliTopic;
			return topicNode;
		}

		private TreeNode GetTreeNode(IliTable iliTable)
		{
			var tableNode = GetTreeNode(iliTable.IliTableName);
			tableNode.Tag = iliTable;
			return tableNode;
		}

		private TreeNode GetTreeNode(string name)
		{
			return new TreeNode(name) { Checked = true };
		}

		/// <summary>
		/// Assumes the three-level tree built by GetTreeView under root node 0. It first clears
		/// every check mark, then checks each table whose id was saved, together with all of that
		/// table's ancestors. Saved ids that are not in the tree are ignored. These programmatic
		/// changes raise AfterCheck with an action that is neither mouse nor keyboard, so no
		/// cascading happens.
		/// </summary>
		private void CheckLastUsedTreeNodes(ExportModelSelection lastModelSelection)
		{
			if (lastModelSelection == null)
			{
				return;
			}

			if (topicsAndClassesTreeView.Nodes.Count > 0)
			{
				var modelNode = topicsAndClassesTreeView.Nodes[0];
				UnchekAllNodesInTreeView(modelNode);

				foreach (TreeNode topicNode in modelNode.Nodes)
				{
					foreach (TreeNode tableNode in topicNode.Nodes)
					{
						var iliTable = (IliTable)tableNode.Tag;
						if (iliTable != null && lastModelSelection.CheckedTableIds.Contains(iliTable.Id))
						{
							CheckUncheckParents(tableNode, true);
						}
					}
				}
			}
		}

		private void UnchekAllNodesInTreeView(TreeNode rootNode)
		{
			foreach (TreeNode topicNode in rootNode.Nodes)
			{
				foreach (TreeNode tableNode in topicNode.Nodes)
				{
					tableNode.Checked = false;
				}

				topicNode.Checked = false;
			}

			rootNode.Checked = false;
		}
		#endregion tree viees area

		//----------------------------------------------------------------------
		#region Checkbox
		private ICollection<IliTable> GetSelectedTables()
		{
			ICollection<IliTable> result = new List<IliTable>();

			GetSelectedTablesRecusively(topicsAndClassesTreeView.Nodes, result);

			return result;
		}

		/// <summary>
		/// Walks the whole tree depth first and collects every checked node whose Tag is an
		/// IliTable, in tree order. Check marks on model and topic nodes do not affect the result.
		/// </summary>
		private static void GetSelectedTablesRecusively(TreeNodeCollection nodes, ICollection<IliTable> tables)
		{
			foreach (TreeNode node in nodes)
			{
				var iliTable = node.Tag as IliTable;
				if (node.Checked && iliTable != null)
				{
					tables.Add(iliTable);
				}
				GetSelectedTablesRecusively(node.Nodes, tables);
			}
		}

		//......................................................................
		/// <summary>
		/// Updates node and all children node with the isNodeChecked parameter
		/// </summary>
		/// <param name="treeNode">root node</param>
		/// <param name="isNodeChecked"></param>
		//......................................................................
		private void CheckAllChildNodes(TreeNode treeNode, bool isNodeChecked)
		{
			foreach (TreeNode node in treeNode.Nodes)
			{
				node.Checked = isNodeChecked;
				if (node.Nodes.Count > 0)
				{
					CheckAllChildNodes(node, isNodeChecked);
				}
			}
		}

		//......................................................................
		/// <summary>
		/// Update node and all parent node with the isNodeChecked parameter
		/// </summary>
		/// <param name="node"></param>
		/// <param name="isNodeChecked"></param>
		//......................................................................
		private void CheckUncheckParents(TreeNode node, bool isNodeChecked)
		{
			node.Checked = isNodeChecked;
			if (node.Parent != null)
			{
				CheckUncheckParents(node.Parent, isNodeChecked);
			}
		}

		//......................................................................
		private void TopicsAndClassesTreeView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			topicsAndClassesTreeView.SelectedNode = null;
		}

		//......................................................................
		private void TopicsAndClassesTreeView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// Only user clicks and keystrokes cascade. The changes made by CheckAllChildNodes and
			// CheckUncheckParents raise AfterCheck with TreeViewAction.Unknown, which stops
			// endless recursion. A check applies down to the children and up to the parents. An
			// uncheck applies only downward, so parent nodes stay checked.
			if (e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.ByKeyboard)
			{
				var isNodeChecked = e.Node.Checked;
				// Update all child nodes
				CheckAllChildNodes(e.Node, isNodeChecked);
				
				if (isNodeChecked)
				{
					CheckUncheckParents(e.Node, isNodeChecked);
				}
			}
		}

		//......................................................................
		/// <summary>
		/// Methode for Export Data
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		//......................................................................
		private void RunExport_Click(object sender, EventArgs e)
		{
			// Syncs exportData with the UI before validating. If the xtf box shows an error,
			// IsValidData is skipped and that error message is shown instead.
			SaveSelectionToXtfExportData();
			string errorMessage = InputErrorProvider.GetError(xtfExportPathTextBox);
			if (!string.IsNullOrEmpty(errorMessage) || !exportData.IsValidData(out errorMessage))
			{
				MessageBox.Show(errorMessage, Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			exportProgressBarDialog = new ExportProgressBarDialog();
			exportProgressBarDialog.StatusDisplay = new ExportProgressDataWpf(exportProgressBarDialog.Dispatcher);
			// The dialog is modal and blocks here until ExportWorker_Done closes it. Disposing the
			// worker only after ShowDialog returns keeps it alive for the whole export.
			using (var exportWorker = new BackgroundWorker())
			{
				exportWorker.DoWork += ExportWorker_DoWork;
				exportWorker.RunWorkerCompleted += ExportWorker_Done;
				exportProgressBarDialog.StatusDisplay.StartTimer();
				// The worker starts only once the dialog has loaded, so the dialog exists when
				// ExportWorker_Done closes it. The completed event returns to the dialog's thread,
				// which allows the close.
				exportProgressBarDialog.Loaded += (object o, System.Windows.RoutedEventArgs ea) =>
				{
					exportWorker.RunWorkerAsync(exportProgressBarDialog.StatusDisplay);
				};

				exportProgressBarDialog.ShowDialog();
			}
		}

		/// <summary>
		/// Runs on a pool thread and touches no controls. Any exception is logged, and its message
		/// is stored as the result instead of reaching e.Error, so ExportWorker_Done always gets a
		/// Result.
		/// </summary>
		private void ExportWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			var progressDisplay = (ExportProgressDataWpf)e.Argument;
			try
			{
				var export = new XTFExport(exportData);
				var result = export.Run(progressDisplay);
				e.Result = result;
			}
			catch (Exception ex)
			{
				mapLogger.Error(ex.Message, ex);
				e.Result = ex.Message;
			}
		}

		private void ExportWorker_Done(object sender, RunWorkerCompletedEventArgs e)
		{
			// Closing the dialog ends ShowDialog in RunExport_Click. That disposes the worker.
			exportProgressBarDialog.StatusDisplay.StopTimer();
			exportProgressBarDialog.Close();
			try
			{
				// The selection is saved after every export, even a failed one. A failed save is
				// only logged, so the result message is still shown.
				SaveUiSelectionToSettings();
			}
			catch (Exception ex)
			{
				mapLogger.Warn(Resources.ExportFinishedWarnSaveSettings);
				mapLogger.Debug(ex.Message);
			}

			// An empty result text means success. Any other text, including a caught exception
			// message, is shown as a warning together with the log file hint.
			var exportResultMessage = e.Result.ToString();
			if (string.IsNullOrEmpty(exportResultMessage))
			{
				MessageBox.Show(string.Format("{0}\n{1}", Resources.ExportFinishedSuccessfully, Resources.ExportFinishedLogFileMessage), Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				MessageBox.Show(string.Format("{0}\n{1}", exportResultMessage, Resources.ExportFinishedLogFileMessage), Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion
		#region Map

		/// <summary>
		/// Central sync point from the UI to exportData. It copies the model and the checked tables
		/// and re-runs both path validations, so the error providers stay current.
		/// </summary>
		private void SaveSelectionToXtfExportData()
		{
			if (!initComplete)
			{
				return; // UI not ready -> do not save
			}

			exportData.Model = selectedIliModel;
			exportData.SetSelectedTables(GetSelectedTables());
			SetOutputFile();
			SetLogFile();
		}

		/// <summary>
		/// Stores the selected model id and the ids of the checked table nodes, then persists all
		/// settings, including the paths set by SetOutputFile and SetLogFile. With no model
		/// selected, only the save runs.
		/// </summary>
		private void SaveUiSelectionToSettings()
		{
			// Save current model selection with table ids and then set in Interlis2ExportSettings
			if (selectedIliModel != null)
			{
				exportSettings.ExportModelSelection.ModelId = selectedIliModel.Id;
				List<long> list = new List<long>();
				foreach (var table in GetSelectedTables())
				{
					list.Add(table.Id);
				}
				exportSettings.ExportModelSelection.CheckedTableIds = list;
			}
			// Save settings
			exportSettings.Save(Autodesk.Map.IM.Settings.Dependency.UserDocument);
		}

		//......................................................................
		/// <summary>
		/// if Interlis2ExportSettings has saved values from old exports
		/// if so restore it in the  ui
		/// </summary>
		//......................................................................
		private void RestoreSavedUiSelectionsFromSettings()
		{
			// load settings (model and tables) from last usage
			exportSettings.LoadSettings(Autodesk.Map.IM.Settings.Dependency.UserDocument);

			// Set model in Combobox which is in the settings
			long modelId = exportSettings.ExportModelSelection.ModelId;
			// Matches the saved model id against the combo box items. Setting SelectedItem
			// rebuilds the tree through the selection handler, and the tree must exist before
			// CheckLastUsedTreeNodes runs.
			bool hasModelIdMatch = false;
			foreach (IliModel iliModel in interlisDataModelComboBox.Items)
			{
				if (iliModel.Id == modelId)
				{
					hasModelIdMatch = true;
					selectedIliModel = iliModel;
					interlisDataModelComboBox.SelectedItem = iliModel;
				}
			}
			if (hasModelIdMatch)
			{
				var lastModelSelection = exportSettings.ExportModelSelection;
				if (lastModelSelection != null && lastModelSelection.CheckedTableIds.Count > 0 && lastModelSelection.ModelId == selectedIliModel.Id)
				{
					CheckLastUsedTreeNodes(lastModelSelection);
				}
			}

			// Set last export paths
			if (Directory.Exists(exportSettings.GetDirectoryFromXtfPath()))
			{
				// A saved path is restored only if its directory still exists. Otherwise the text
				// box stays empty and shows the missing-file error once initComplete is set.
				xtfExportPathTextBox.Text = exportSettings.PathXtfFile;
			}
			if (Directory.Exists(exportSettings.GetDirectoryFromLogPath()))
			{
				logFilePathTextBox.Text = exportSettings.PathLogFile;
			}
		}
		#endregion
		#region Theme

		//......................................................................
		/// <summary>
		/// register for ThemeChange
		/// </summary>
		//......................................................................
		public void Register()
		{
			// The theme reactor is a shared singleton that calls OnThemeChanged on each subscriber
			// when the host theme changes.
			AcMapThemeSingleton<AcMapThemeReactor>.Instance.AddSubscriber(this);
		}

		//......................................................................
		/// <summary>
		/// unregister for ThemeChange
		/// </summary>
		//......................................................................
		public void Unregister()
		{
			AcMapThemeSingleton<AcMapThemeReactor>.Instance.RemoveSubscriber(this);
		}

		//......................................................................
		/// <summary>
		/// new Theme after change register
		/// </summary>
		//......................................................................
		public void OnThemeChanged()
		{
			UpdateTheme();
		}

		//......................................................................
		/// <summary>
		/// new Theme 
		/// </summary>
		//......................................................................
		private void UpdateTheme()
		{
			// The themed controls take their colors from SetThemeColor or OnThemeChanged. The
			// plain ComboBox gets the theme colors set directly.
			BackColor = AcMapCurrentTheme.PaletteTabBackgroundColor;
			ForeColor = AcMapCurrentTheme.ControlTextColor;

			SelectLogFilePathButton.SetThemeColor();
			SelectXtfExportPathButton.SetThemeColor();
			runExportButton.SetThemeColor();
			closeExportButton.SetThemeColor();
			logFilePathTextBox.SetThemeColor();
			xtfExportPathTextBox.SetThemeColor();
			topicsAndClassesTreeView.OnThemeChanged();
			interlisDataModelComboBox.BackColor = AcMapCurrentTheme.PaletteTabBackgroundColor;
			interlisDataModelComboBox.ForeColor = AcMapCurrentTheme.ControlTextColor;
		}
		#endregion

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing)
			{
				// Unsubscribing on dispose stops the theme singleton from holding and calling into
				// a disposed control.
				Unregister();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportForm));
			this.exportDataGroupBox = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox();
			this.topicsAndClassesTreeView = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTreeViewMgd();
			this.topicsAndClassesLabel = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
			this.interlisDataModelComboBox = new System.Windows.Forms.ComboBox();
			this.interlisDataModelLabel = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
			this.SavePathDocGroupBox = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox();
			this.SelectLogFilePathButton = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
			this.SelectXtfExportPathButton = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
			this.logFilePathTextBox = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox();
			this.xtfExportPathTextBox = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox();
			this.logFilePathLabel = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
			this.xtfExportPathLabel = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
			this.runExportButton = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
			this.closeExportButton = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
			this.InputErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.exportDataGroupBox.SuspendLayout();
			this.SavePathDocGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.InputErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// exportDataGroupBox
			// 
			resources.ApplyResources(this.exportDataGroupBox, "exportDataGroupBox");
			this.exportDataGroupBox.Controls.Add(this.topicsAndClassesTreeView);
			this.exportDataGroupBox.Controls.Add(this.topicsAndClassesLabel);
			this.exportDataGroupBox.Controls.Add(this.interlisDataModelComboBox);
			this.exportDataGroupBox.Controls.Add(this.interlisDataModelLabel);
			this.exportDataGroupBox.Name = "exportDataGroupBox";
			this.exportDataGroupBox.TabStop = false;
			// 
			// topicsAndClassesTreeView
			// 
			resources.ApplyResources(this.topicsAndClassesTreeView, "topicsAndClassesTreeView");
			this.topicsAndClassesTreeView.CheckBoxes = true;
			this.topicsAndClassesTreeView.Name = "topicsAndClassesTreeView";
			this.topicsAndClassesTreeView.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.TopicsAndClassesTreeView_BeforeCheck);
			this.topicsAndClassesTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TopicsAndClassesTreeView_AfterCheck);
			// 
			// topicsAndClassesLabel
			// 
			resources.ApplyResources(this.topicsAndClassesLabel, "topicsAndClassesLabel");
			this.topicsAndClassesLabel.Name = "topicsAndClassesLabel";
			// 
			// interlisDataModelComboBox
			// 
			resources.ApplyResources(this.interlisDataModelComboBox, "interlisDataModelComboBox");
			this.interlisDataModelComboBox.FormattingEnabled = true;
			this.interlisDataModelComboBox.Name = "interlisDataModelComboBox";
			this.interlisDataModelComboBox.Sorted = true;
			this.interlisDataModelComboBox.SelectedIndexChanged += new System.EventHandler(this.InterlisDataModel_SelectedIndexChanged);
			// 
			// interlisDataModelLabel
			// 
			resources.ApplyResources(this.interlisDataModelLabel, "interlisDataModelLabel");
			this.interlisDataModelLabel.Name = "interlisDataModelLabel";
			// 
			// SavePathDocGroupBox
			// 
			resources.ApplyResources(this.SavePathDocGroupBox, "SavePathDocGroupBox");
			this.SavePathDocGroupBox.Controls.Add(this.SelectLogFilePathButton);
			this.SavePathDocGroupBox.Controls.Add(this.SelectXtfExportPathButton);
			this.SavePathDocGroupBox.Controls.Add(this.logFilePathTextBox);
			this.SavePathDocGroupBox.Controls.Add(this.xtfExportPathTextBox);
			this.SavePathDocGroupBox.Controls.Add(this.logFilePathLabel);
			this.SavePathDocGroupBox.Controls.Add(this.xtfExportPathLabel);
			this.SavePathDocGroupBox.Name = "SavePathDocGroupBox";
			this.SavePathDocGroupBox.TabStop = false;
			// 
			// SelectLogFilePathButton
			// 
			resources.ApplyResources(this.SelectLogFilePathButton, "SelectLogFilePathButton");
			this.SelectLogFilePathButton.Name = "SelectLogFilePathButton";
			this.SelectLogFilePathButton.UseVisualStyleBackColor = true;
			this.SelectLogFilePathButton.Click += new System.EventHandler(this.SelectLogFilePath_Click);
			// 
			// SelectXtfExportPathButton
			// 
			resources.ApplyResources(this.SelectXtfExportPathButton, "SelectXtfExportPathButton");
			this.SelectXtfExportPathButton.Name = "SelectXtfExportPathButton";
			this.SelectXtfExportPathButton.UseVisualStyleBackColor = true;
			this.SelectXtfExportPathButton.Click += new System.EventHandler(this.SelectXtfExportPath_Click);
			// 
			// logFilePathTextBox
			// 
			resources.ApplyResources(this.logFilePathTextBox, "logFilePathTextBox");
			this.logFilePathTextBox.Name = "logFilePathTextBox";
			this.logFilePathTextBox.TextChanged += new System.EventHandler(this.LogFilePath_TextChanged);
			// 
			// xtfExportPathTextBox
			// 
			resources.ApplyResources(this.xtfExportPathTextBox, "xtfExportPathTextBox");
			this.xtfExportPathTextBox.Name = "xtfExportPathTextBox";
			this.xtfExportPathTextBox.TabStop = false;
			this.xtfExportPathTextBox.TextChanged += new System.EventHandler(this.XtfExportPath_TextChanged);
			// 
			// logFilePathLabel
			// 
			resources.ApplyResources(this.logFilePathLabel, "logFilePathLabel");
			this.logFilePathLabel.Name = "logFilePathLabel";
			// 
			// xtfExportPathLabel
			// 
			resources.ApplyResources(this.xtfExportPathLabel, "xtfExportPathLabel");
			this.xtfExportPathLabel.Name = "xtfExportPathLabel";
			// 
			// runExportButton
			// 
			resources.ApplyResources(this.runExportButton, "runExportButton");
			this.runExportButton.Name = "runExportButton";
			this.runExportButton.UseVisualStyleBackColor = true;
			this.runExportButton.Click += new System.EventHandler(this.RunExport_Click);
			// 
			// closeExportButton
			// 
			resources.ApplyResources(this.closeExportButton, "closeExportButton");
			this.closeExportButton.Name = "closeExportButton";
			this.closeExportButton.UseVisualStyleBackColor = true;
			this.closeExportButton.Click += new System.EventHandler(this.CloseExport_Click);
			// 
			// InputErrorProvider
			// 
			this.InputErrorProvider.ContainerControl = this;
			// 
			// ExportForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.closeExportButton);
			this.Controls.Add(this.runExportButton);
			this.Controls.Add(this.SavePathDocGroupBox);
			this.Controls.Add(this.exportDataGroupBox);
			this.Name = "ExportForm";
			this.Load += new System.EventHandler(this.ExportForm_Load);
			this.exportDataGroupBox.ResumeLayout(false);
			this.exportDataGroupBox.PerformLayout();
			this.SavePathDocGroupBox.ResumeLayout(false);
			this.SavePathDocGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.InputErrorProvider)).EndInit();
			this.ResumeLayout(false);

        }
		#endregion
		#endregion

		#region Controls
		private AcMapThemedGroupBox exportDataGroupBox;
		private AcMapThemedGroupBox SavePathDocGroupBox;
		private AcMapThemedLabel interlisDataModelLabel;
		private AcMapThemedTreeViewMgd topicsAndClassesTreeView;
		private AcMapThemedLabel topicsAndClassesLabel;
		private AcMapThemedButton SelectLogFilePathButton;
		private AcMapThemedButton SelectXtfExportPathButton;
		private AcMapThemedTextBox logFilePathTextBox;
		private AcMapThemedTextBox xtfExportPathTextBox;
		private AcMapThemedLabel logFilePathLabel;
		private AcMapThemedLabel xtfExportPathLabel;
		/// <summary>
		/// Designer container holding InputErrorProvider. Dispose disposes it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private AcMapThemedButton runExportButton;
		private AcMapThemedButton closeExportButton;
		private ComboBox interlisDataModelComboBox;
		/// <summary>
		/// Holds per-textbox error texts. A non-empty error on the xtf box blocks RunExport_Click.
		/// </summary>
		private ErrorProvider InputErrorProvider;
		#endregion

	}
}
