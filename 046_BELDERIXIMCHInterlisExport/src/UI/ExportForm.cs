/*
 * Collects everything an ITF export run needs (model, checked tables, output and log file, and a
 * feature filter) and hands it to ItfExport on a background worker. Every control change goes
 * through SaveSelectionToItfExportData, which rewrites the shared ItfExportData from the current
 * UI state and swaps its FeatureSelection object to match the checked filter radio button. That
 * method does nothing until ExportForm_Load has restored the last saved choices and set
 * initComplete, so restoring controls never writes half-built state. Perimeter geometry is drawn
 * as native map entities whose ids are kept in nativeMapPerimeterEntities and erased before each
 * new pick, before export and on cancel. A successful export saves the choices to application
 * settings, and the next load reads them back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using System.Windows.Threading;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.ExceptionDialog;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.ImageResources.Desktop;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Map.PromptResults;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.CH.InterlisExport.API;
using BELDERIX.IM.CH.InterlisExport.Properties;
using log4net;
using Application = Autodesk.Map.IM.Forms.Application;
using TreeNode = System.Windows.Forms.TreeNode;
using Dialog = Autodesk.Map.IM.ExceptionDialog.Dialog;
using MapLogic = Autodesk.Map.IM.Map.MapLogic;

namespace BELDERIX.IM.CH.InterlisExport.UI
{
	[SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces",
	Justification = "We cannot rename, because be already have users.")]
	[SuppressMessage("Microsoft.Naming", "CA1703:ResourceStringsShouldBeSpelledCorrectly",
		Justification = "DPP rule 1.1.5 ace: 'DPP specific'. Note, that this rule is incomplete, because maintenance instructions are missing.")]
	internal class ExportForm : Form
	{
		/// <summary>
		/// Logger for this type; GetTree uses it to report tables whose feature class cannot be
		/// resolved.
		/// </summary>
		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Settings theme under which the document-level WRITE_FIDS flag is looked up before an
		/// export.
		/// </summary>
		internal const string SETTINGS_THEMA = "BELDERIX.IM.CH.InterlisExport";
		internal const string MODELS = "Models";
		internal const string MODELS_DELIM = "/";

		internal const string PATTERN_NAME = "PERIMETER_PATTERN_NAME";
		internal const string PATTERN_SPACE = "PERIMETER_PATTERN_SPACE";
		internal const string PERIMETER_COLOR = "PERIMETER_COLOR_INDEX";

		/// <summary>
		/// The document that supplies the connection, the map, the settings and the host
		/// application object.
		/// </summary>
		private readonly Document document;
		/// <summary>
		/// The single export description shared by every handler; SaveSelectionToItfExportData
		/// keeps it in step with the controls, and ItfExport reads it when the export runs.
		/// </summary>
		private readonly ItfExportData exportData;
		/// <summary>
		/// Ids returned by DrawNativeEntityPolygon for the perimeter currently drawn, so
		/// RemovePerimeterInMap can erase exactly those entities and then clear the list.
		/// </summary>
		private readonly List<long> nativeMapPerimeterEntities = new List<long>();

		/// <summary>
		/// False while the constructor and RestoreSavedUiSelectionsFromSettings fill the controls;
		/// their change events fire then, and this flag keeps SaveSelectionToItfExportData from
		/// acting on them.
		/// </summary>
		private bool initComplete;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox comboBoxExportModel;
		private System.Windows.Forms.SaveFileDialog saveFileDialogItfFile;
		private System.Windows.Forms.Button buttonItfFile;
		private System.Windows.Forms.Button buttonLogFile;
		private System.Windows.Forms.Button buttonExport;
		private System.Windows.Forms.TreeView treeViewExportModel;
		private System.Windows.Forms.TextBox textBoxItfFile;
		private System.Windows.Forms.TextBox textBoxLogFile;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.ComboBox comboBoxFilterTopology;
		private System.Windows.Forms.ComboBox comboBoxFilterJob;
		private System.Windows.Forms.RadioButton radioButtonPerimeter;
		private System.Windows.Forms.RadioButton radioButtonTopology;
		private System.Windows.Forms.RadioButton radioButtonJob;
		private System.Windows.Forms.CheckBox checkBoxRetrieve;
		private System.Windows.Forms.Button buttonDigitizePolygon;
		private System.Windows.Forms.Button buttonDigitizeWindow;
		private System.Windows.Forms.Button buttonSelectPolygon;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button buttonSelectTopologyFeatures;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.SaveFileDialog saveFileDialogLogFile;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPerimeter;
		private System.Windows.Forms.RadioButton radioButtonExportAll;
		private System.Windows.Forms.GroupBox groupBoxFilter;
		private System.Windows.Forms.ErrorProvider fileErrorProvider;
		private System.Windows.Forms.TableLayoutPanel tableLayoutTopology;
		private System.Windows.Forms.TableLayoutPanel tableLayoutItfFile;
		private System.Windows.Forms.TableLayoutPanel tableLayoutLogFile;

		/// <summary>
		/// This constructor initializes the application controls. It is used by the WindowsFormsDesigner
		/// </summary>
		[Obsolete("This constructor is only for the designer.", true)]
		internal ExportForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Builds the dialog for one document, turning off filter modes the environment or the
		/// database cannot serve and filling the model, job and topology lists.
		/// </summary>
		public ExportForm(Document document)
		{
			// Every property of the form reads through the document, so a null document is
			// rejected before any control is touched.
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}

			InitializeComponent();

			this.document = document;
			this.exportData = new ItfExportData(this.Connection);

			// Runs before the combo boxes are filled, so the topology radio button may be disabled
			// here first and then again below when no area topology exists.
			this.DisableUiPartsAccordingToEnvironment();

			this.comboBoxExportModel.DataSource = IliModel.GetAll(this.Connection);

			// Without job support the job radio button is disabled and the job list holds only an
			// explanatory text item instead of Job objects.
			if (this.Connection.IsJobEnabled == true)
			{
				this.comboBoxFilterJob.DataSource = this.GetSelectableJobsNotInFinalState();
			}
			else
			{
				this.radioButtonJob.Enabled = false;
				this.comboBoxFilterJob.Items.Add(Resources.ComboboxTextDocumentNoJobEnabled);
			}

			// Only area topologies are offered; with none, topology mode is disabled and the list
			// shows an explanatory text item instead of topologies.
			List<Topology> areaTopologies = this.GetAreaTopologies();
			if (areaTopologies.Count > 0)
			{
				this.comboBoxFilterTopology.DataSource = areaTopologies;
			}
			else
			{
				this.radioButtonTopology.Enabled = false;
				this.comboBoxFilterTopology.Items.Add(Resources.ComboboxTextNoAreaTopologies);
			}

			this.Document.LocateForm(this, false);
		}

		private Application Application
		{
			get
			{
				return this.Document.ApplicationObject;
			}
		}
		private Document Document
		{
			get
			{
				return this.document;
			}
		}
		private TBConnection Connection
		{
			get
			{
				return this.Document.Connection;
			}
		}

		/// <summary>
		/// Order matters: saved choices are restored while initComplete is still false, then the
		/// flag is set and a single SaveSelectionToItfExportData call builds the export data from
		/// the restored controls.
		/// </summary>
		private void ExportForm_Load(object sender, EventArgs e)
		{
			this.RestoreSavedUiSelectionsFromSettings();

			// ensure that the size of the dialog parts remains equal
			// so that all items in the dialog are shown in the whole
			this.splitContainer.Panel1MinSize = 220;
			this.splitContainer.Panel2MinSize = 310;

			// The window icon depends on which product hosts the dialog.
			if (ProductInfo.CurrentlyRunning == Product.AddIn)
			{
				this.Icon = Icons.GetWindowIcon(IconNames.InterlisExport_API_ExportDatenIncColor);
			}
			else
			{
				this.Icon = Icons.GetWindowIcon(IconNames.InterlisExport_ConfiguratorExpTasks_ExportDatenIncColor);
			}

			this.initComplete = true;
			this.SaveSelectionToItfExportData();
		}

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0",
			Justification = "'sender' and 'e' validated by framework")]
		internal void FeatureSelection_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Redraws the map outline whenever the active selection reports a changed Perimeter;
			// SaveSelectionToItfExportData subscribes this handler to whichever selection object
			// is current.
			if (string.Equals(e.PropertyName, "Perimeter"))
			{
				this.ShowPerimeterInMap();
			}
		}

		/// <summary>
		/// F1 and the help button open the same help topic.
		/// </summary>
		private void ExportForm_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			this.ShowHelp();
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
			Justification = "Exception handling will be done in HandleException.")]
		private void buttonExport_Click(object sender, EventArgs e)
		{
			string errorMessage;
			// Validation runs before anything is erased or started, so an invalid setup only shows
			// the message and leaves the dialog as it was.
			if (this.exportData.IsValidData(out errorMessage) == false)
			{
				MessageBox.Show(this, errorMessage, ProductInfo.CurrentProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// WriteFids follows the document setting only when that setting exists; otherwise the
			// value already in exportData is kept.
			if (this.Document.Settings.Exists(SETTINGS_THEMA, InterlisExportSettings.WRITE_FIDS, Dependency.DOCUMENT) == true)
			{
				this.exportData.WriteFids = this.Document.Settings.ReadBoolean(SETTINGS_THEMA, InterlisExportSettings.WRITE_FIDS, Dependency.DOCUMENT);
			}

			// The perimeter outline is erased before the export starts drawing in the map.
			this.RemovePerimeterInMap();

			// The progress window is a WPF window; its status display posts updates through that
			// window's Dispatcher, so the worker thread can report progress without touching WPF
			// objects directly.
			var progressBar = new ExportProgressBar();
			var statusDisplay = new WpfExportStatusDisplay(progressBar.Dispatcher);
			progressBar.StatusDisplay = statusDisplay;

			using (var exportWorker = new BackgroundWorker())
			{
				exportWorker.DoWork += ExportWorker_DoWork;
				// Runs after the worker ends; it closes the progress window first, which also ends
				// the modal ShowDialog call below.
				exportWorker.RunWorkerCompleted += (innerSender, innerE) =>
				{
					progressBar.Close();
					// A worker exception is first offered to HandleException with a title built
					// from the window title and the last status text; only when that returns false
					// does the generic exception dialog appear.
					if (innerE.Error != null)
					{
						var genuineException = innerE.Error;
						var titleSuffix = string.Format(
							CultureInfo.CurrentUICulture,
							Resources.ConcatMsgboxTitle,
							progressBar.Title,
							statusDisplay.Status);
						if (genuineException.HandleException(this.Document, titleSuffix) == false)
						{
							Dialog.ShowExceptionDialog(innerE.Error, true, false);
						}

						return;
					}

					try
					{
						// ExportWorker_DoWork stores the message from ItfExport.Run as the result;
						// null or empty means success, and only then are the current choices saved
						// to settings.
						string result = (string)innerE.Result;
						if (string.IsNullOrEmpty(result))
						{
							this.SaveUiSelectionToSettings();
							MessageBox.Show(this, Resources.SuccessfullyFinishedExport, ProductInfo.CurrentProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						else
						{
							MessageBox.Show(this, result, ProductInfo.CurrentProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
					catch (Exception ex)
					{
						var titleSuffix = string.Format(
							CultureInfo.CurrentUICulture,
							Resources.ConcatMsgboxTitle,
							progressBar.Title,
							statusDisplay.Status);
						if (ex.HandleException(this.Document, titleSuffix) == false)
						{
							Dialog.ShowExceptionDialog(ex, true, false);
						}
					}
				};

				// The elapsed time updates do not need to run in same thread as the export itself
				var dueTimeUpdatesTimer = new DispatcherTimer();
				try
				{
					var now = DateTime.Now;
					// Every 5 seconds the status display gets the time since the click; for
					// example, the tick near the 10 second mark reports about 00:00:10.
					dueTimeUpdatesTimer.Interval = new TimeSpan(0, 0, seconds: 5);
					dueTimeUpdatesTimer.Tick += (bb, s) =>
					{
						TimeSpan elapsedTime = DateTime.Now - now;
						statusDisplay.ElapsedTime = elapsedTime;
					};
					dueTimeUpdatesTimer.Start();

					// The worker starts only once the progress window has loaded, so the status
					// display it receives as its argument belongs to a window that is already
					// shown.
					progressBar.Loaded += (bb, s) => exportWorker.RunWorkerAsync(progressBar.StatusDisplay);

					progressBar.SetWinformsOwner(this);
					// Blocks here until the completion handler closes the window; the finally
					// block then stops the timer and the using block disposes the worker.
					progressBar.ShowDialog();
				}
				finally
				{
					dueTimeUpdatesTimer.Stop();
				}
			}
		}

		/// <summary>
		/// Runs on the background thread. The export runs inside a map draw burst that ends when
		/// the using block disposes it, and its message string becomes the worker result; any
		/// exception it throws reaches RunWorkerCompleted as Error.
		/// </summary>
		private void ExportWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			var statusDisplay = (IExportStatusDisplay)e.Argument;

			using (this.Document.Map.InitiateDrawBurst())
			{
				var itfExport = new ItfExport(this.exportData);

				string result;
				itfExport.Run(statusDisplay, out result);

				e.Result = result;
			}
		}

		[SuppressMessage("Microsoft.Security", "CA2000:DisposeObjectsBeforeLosingScope",
			Justification = "FileInfo is not disposable")]
		private void buttonItfFile_Click(object sender, EventArgs e)
		{
			// The dialog opens on the folder and name of the file already chosen, when there is
			// one.
			var oldFile = this.exportData.OutputFile;
			if (oldFile != null)
			{
				this.saveFileDialogItfFile.InitialDirectory = oldFile.DirectoryName;
				this.saveFileDialogItfFile.FileName = oldFile.Name;
			}

			if (this.saveFileDialogItfFile.ShowDialog() == DialogResult.OK)
			{
				// Setting the text also raises TextChanged, which checks the path and shows or
				// clears the error icon on the text box.
				this.textBoxItfFile.Text = this.saveFileDialogItfFile.FileName;
				this.SaveSelectionToItfExportData();
			}
		}

		[SuppressMessage("Microsoft.Security", "CA2000:DisposeObjectsBeforeLosingScope",
			Justification = "FileInfo is not disposable")]
		private void buttonLogFile_Click(object sender, EventArgs e)
		{
			var oldFile = this.exportData.LogFile;
			if (oldFile != null)
			{
				this.saveFileDialogLogFile.InitialDirectory = oldFile.DirectoryName;
				this.saveFileDialogLogFile.FileName = oldFile.Name;
			}

			if (this.saveFileDialogLogFile.ShowDialog() == DialogResult.OK)
			{
				this.textBoxLogFile.Text = this.saveFileDialogLogFile.FileName;
				this.SaveSelectionToItfExportData();
			}
		}

		/// <summary>
		/// Erases the drawn perimeter so no outline stays in the map after the dialog closes.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.RemovePerimeterInMap();
			this.Close();
		}

		/// <summary>
		/// This button sits in tableLayoutPerimeter, which radioButtonPerimeter_CheckedChanged
		/// enables only while perimeter mode is checked; the direct cast of FeatureSelection below
		/// depends on that.
		/// </summary>
		private void buttonSelectPolygon_Click(object sender, EventArgs e)
		{
			// Each map action first checks that the map is connected; if it is not, nothing
			// happens.
			if (this.Document.Map.IsConnected(true) == false)
			{
				return;
			}

			this.RemovePerimeterInMap();

			var listPolygon = new List<Polygon>();
			// Prompts again until at least one picked feature has a polygon feature class; for
			// example, picking only two line features leaves the list empty and repeats the
			// prompt, while cancelling ends the action without changing the perimeter.
			do
			{
				MapPromptFeatureListResult mapResult = this.Document.Map.SelectFeatures(
					Resources.SelectPolygons);

				if (mapResult.Status != MapPromptResult.ResultStatus.Ok)
				{
					this.Focus();
					return;
				}

				foreach (Feature feature in mapResult.FeatureList)
				{
					if (feature.FeatureClass.Type != FeatureClassType.Polygon)
					{
						continue;
					}

					listPolygon.Add((Polygon)feature.Geometry);
				}

			}
			while (listPolygon.Count <= 0);

			// All picked polygons form one multipolygon perimeter; assigning it lets the
			// selection's PropertyChanged handler redraw the outline.
			var multiPolygon = new MultiPolygon(listPolygon);

			((ItfExportData.PerimeterSelectionData)exportData.FeatureSelection).Perimeter = multiPolygon;

			this.Focus();
		}

		private void buttonDigitizePolygon_Click(object sender, EventArgs e)
		{
			if (this.Document.Map.IsConnected(true) == false)
			{
				return;
			}

			this.RemovePerimeterInMap();

			Polygon polygon = this.Document.Map.GetPolygon(Resources.DigitizePolygon);

			if (polygon == null)
			{
				this.Focus();
				return;
			}

			// A clockwise ring is reversed, so the stored perimeter polygon always runs
			// counter-clockwise.
			if (polygon.IsClockwise)
			{
				polygon.Reverse();
			}

			var listPolygon = new List<Polygon> {polygon};
			var multiPolygon = new MultiPolygon(listPolygon);

			var perimeterSelectionData = this.exportData.FeatureSelection as ItfExportData.PerimeterSelectionData;
			if (perimeterSelectionData == null)
			{
				throw new InvalidOperationException("ItfExportData.FeatureSelectionData is of wrong type");
			}

			perimeterSelectionData.Perimeter = multiPolygon;

			string errorMessage = null;
			// The new perimeter is kept even when this check fails; only the message tells the
			// user it cannot be used.
			if (!exportData.FeatureSelection.IsValidData(out errorMessage))
			{
				MessageBox.Show(this, errorMessage, ProductInfo.CurrentProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			this.Focus();
		}

		private void buttonDigitizeWindow_Click(object sender, EventArgs e)
		{
			if (this.Document.Map.IsConnected(true) == false)
			{
				return;
			}

			this.RemovePerimeterInMap();

			// Two picked corner points give a rectangle polygon, stored like a digitized polygon
			// but without the orientation fix or the validity check.
			Polygon rectangle = this.Document.Map.GetRectangle(
				Resources.DigitizeRectanglePoint1,
				Resources.DigitizeRectanglePoint2);

			if (rectangle == null)
			{
				this.Focus();
				return;
			}

			var polygons = new List<Polygon> { rectangle };
			var multiPolygon = new MultiPolygon(polygons);

			var perimeterSelectionData = this.exportData.FeatureSelection as ItfExportData.PerimeterSelectionData;
			if (perimeterSelectionData == null)
			{
				throw new InvalidOperationException("ItfExportData.FeatureSelectionData is of wrong type");
			}

			perimeterSelectionData.Perimeter = multiPolygon;

			this.Focus();
		}

		private void ButtonHelp_Click(object sender, EventArgs e)
		{
			this.ShowHelp();
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
			Justification = "Exception handling will be done in HandleException.")]
		private void ButtonSelectTopologyFeatures_Click(object sender, EventArgs e)
		{
			if (this.Document.Map.IsConnected(true) == false)
			{
				return;
			}

			this.RemovePerimeterInMap();

			// This button is enabled only while topology mode is checked, so the selection is
			// expected to be TopologySelectionData with a topology picked in
			// comboBoxFilterTopology.
			var topologySelectionData = (ItfExportData.TopologySelectionData) this.exportData.FeatureSelection;
			if (topologySelectionData.Topology == null)
			{
				throw new InvalidOperationException("Invalid operation. No topology or topology of wrong type selected.");
			}

			FeatureList featureList;
			// Lets the user pick features of the topology's polygon class in the map, highlighted
			// with the document's perimeter colour and pattern; the same pattern space value is
			// passed for both spacing arguments.
			featureList = this.Document.Map.GetGeometricRelatedFeatures(
				topologySelectionData.Topology.PolygonClass,
				this.Document.Map.DocumentSettings.ERPerimeterColorIndex,
				this.Document.Map.DocumentSettings.ERPerimeterPatternName,
				this.Document.Map.DocumentSettings.ERPerimeterPatternSpace,
				this.Document.Map.DocumentSettings.ERPerimeterPatternSpace);
			topologySelectionData.TopologyFeatures = featureList;

			this.Focus();
		}

		private void checkBoxRetrieve_CheckedChanged(object sender, EventArgs e)
		{
			this.SaveSelectionToItfExportData();
		}

		/// <summary>
		/// Rebuilds the table tree for the newly selected model, all nodes checked, then narrows
		/// the checks to the tables saved for this model id when there are any.
		/// </summary>
		private void comboBoxExportModel_SelectedIndexChanged(object sender, EventArgs e)
		{
			var model = this.comboBoxExportModel.SelectedItem as IliModel;
			if (model == null)
			{
				return;
			}

			// displays ExportModel elements into the TreeView by the selected ExportModel

			this.GetTree();

			// Application-level settings are reloaded here, so the tables saved after the last
			// successful export are used.
			var loadedSettings = InterlisExportSettings.GetInstance(this.Document, Dependency.APPLICATION);

			if (loadedSettings != null)
			{
				loadedSettings.LoadSettings(Dependency.APPLICATION);

				InterlisExportSettings.ExportModelSelection lastModelSelection = loadedSettings.ModelSelection;

				if (lastModelSelection != null
					&& lastModelSelection.CheckedTableIds.Count > 0
					&& lastModelSelection.ModelId == model.Id)
				{
					this.CheckLastUsedTreeNodes(lastModelSelection);
				}
			}

			// Export is enabled only once a real model has been chosen; the text items shown when
			// a list is empty never reach this line.
			this.buttonExport.Enabled = true;

			this.SaveSelectionToItfExportData();
		}

		private void comboBoxFilterJob_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.SaveSelectionToItfExportData();
		}

		private void comboBoxFilterTopology_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.SaveSelectionToItfExportData();
		}

		/// <summary>
		/// The retrieve check box only matters for a filter, so it is disabled in export-all mode
		/// and enabled again by the other three modes.
		/// </summary>
		private void radioButtonExportAll_CheckedChanged(object sender, EventArgs e)
		{
			if (this.radioButtonExportAll.Checked == true)
			{
				this.checkBoxRetrieve.Enabled = false;
				this.SaveSelectionToItfExportData();
			}
		}

		/// <summary>
		/// Each radio handler enables its own inputs from its Checked state, but only the button
		/// that became checked saves, so one switch causes one save rather than two.
		/// </summary>
		private void radioButtonJob_CheckedChanged(object sender, EventArgs e)
		{
			this.comboBoxFilterJob.Enabled = this.radioButtonJob.Checked;

			if (this.radioButtonJob.Checked == true)
			{
				this.checkBoxRetrieve.Enabled = true;
				this.SaveSelectionToItfExportData();
			}
		}

		private void radioButtonTopology_CheckedChanged(object sender, EventArgs e)
		{
			this.comboBoxFilterTopology.Enabled = this.radioButtonTopology.Checked;
			this.buttonSelectTopologyFeatures.Enabled = this.radioButtonTopology.Checked;

			if (this.radioButtonTopology.Checked == true)
			{
				this.checkBoxRetrieve.Enabled = true;
				this.SaveSelectionToItfExportData();
			}
		}

		private void radioButtonPerimeter_CheckedChanged(object sender, EventArgs e)
		{
			this.tableLayoutPerimeter.Enabled = this.radioButtonPerimeter.Checked;

			if (this.radioButtonPerimeter.Checked == true)
			{
				this.checkBoxRetrieve.Enabled = true;
				this.SaveSelectionToItfExportData();
			}
		}

		/// <summary>
		/// Only user clicks and key presses are handled; the recursive Turn_On_OFF helpers change
		/// Checked in code, which raises AfterCheck with another action and so does not re-enter
		/// here.
		/// </summary>
		private void treeViewExportModel_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (e.Action == TreeViewAction.ByMouse
				|| e.Action == TreeViewAction.ByKeyboard)
			{
				var setOnOff = e.Node.Checked;
				// Checking a node checks all its descendants and all its ancestors; unchecking
				// clears the descendants but leaves ancestors checked. For example, checking one
				// table also checks its topic and the model node.
				Turn_On_OFF_Childs(e.Node, setOnOff);

				if (setOnOff)
				{
					Turn_On_OFF_Parents(e.Node, setOnOff);
				}

				this.SaveSelectionToItfExportData();
			}
		}

		private void textBoxItfFile_MouseHover(object sender, EventArgs e)
		{
			// The tooltip shows the full path, which may be cut off in the box, and is only
			// replaced when the text has changed.
			if (this.toolTip1.GetToolTip(this.textBoxItfFile) != this.textBoxItfFile.Text)
			{
				this.toolTip1.SetToolTip(this.textBoxItfFile, this.textBoxItfFile.Text);
			}
		}

		private void textBoxLogFile_MouseHover(object sender, EventArgs e)
		{
			if (this.toolTip1.GetToolTip(this.textBoxLogFile) != this.textBoxLogFile.Text)
			{
				this.toolTip1.SetToolTip(this.textBoxLogFile, this.textBoxLogFile.Text);
			}
		}

		/// <summary>
		/// The path is checked on every keystroke so the error icon follows the text even before
		/// initComplete is set.
		/// </summary>
		private void textBoxItfFile_TextChanged(object sender, EventArgs e)
		{
			this.GetOutputFile();
			this.SaveSelectionToItfExportData();
		}

		private void textBoxLogFile_TextChanged(object sender, EventArgs e)
		{
			this.GetLogFile();
			this.SaveSelectionToItfExportData();
		}

		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "MetaDataList6<Topology> is not disposable")]
		private List<Topology> GetAreaTopologies()
		{
			List<Topology> topologies = new List<Topology>();
			foreach (var topology in this.Connection.Topologies)
			{
				if (topology.Type == TopologyType.Area)
				{
					topologies.Add(topology);
				}
			}

			return topologies;
		}

		/// <summary>
		/// Offers only jobs that are not in a final state and that the current user may select.
		/// </summary>
		private List<Job> GetSelectableJobsNotInFinalState()
		{
			List<Job> selectableJobs = new List<Job>();
			foreach (var job in this.Connection.Jobs.GetJobsNotInFinalState())
			{
				if (job.CanBeSelectedByCurrentUser)
				{
					selectableJobs.Add(job);
				}
			}

			return selectableJobs;
		}

		/// <summary>
		/// Rebuilds the shared export data from the controls: model, checked tables, both files,
		/// and a FeatureSelection chosen by the checked radio button.
		/// </summary>
		private void SaveSelectionToItfExportData()
		{
			if (this.initComplete == false)
			{
				return;
			}

			// Set file paths
			this.exportData.IliModel = (IliModel)this.comboBoxExportModel.SelectedItem;
			this.exportData.SetSelectedTables(this.GetSelectedTables());
			this.exportData.OutputFile = this.GetOutputFile();
			this.exportData.LogFile = this.GetLogFile();

			ItfExportData.FeatureSelectionData oldFeatureSelection = this.exportData.FeatureSelection;

			if (this.radioButtonExportAll.Checked == true)
			{
				// An existing selection object of the right type is reused, so for example
				// changing the job list only updates the JobSelectionData already in place.
				this.exportData.FeatureSelection = this.exportData.FeatureSelection as ItfExportData.ExportAllData
					?? new ItfExportData.ExportAllData(this.exportData);
			}
			else if (this.radioButtonJob.Checked == true)
			{
				var jobSelection = this.exportData.FeatureSelection as ItfExportData.JobSelectionData
					?? new ItfExportData.JobSelectionData(this.exportData);
				jobSelection.SelectedJob = (Job)this.comboBoxFilterJob.SelectedItem;
				jobSelection.OnlyInsidePerimeter = this.checkBoxRetrieve.Checked;
				this.exportData.FeatureSelection = jobSelection;
			}
			else if (this.radioButtonTopology.Checked == true)
			{
				var topologySelection = this.exportData.FeatureSelection as ItfExportData.TopologySelectionData
					?? new ItfExportData.TopologySelectionData(this.exportData);
				topologySelection.Topology = (AreaTopology)this.comboBoxFilterTopology.SelectedItem;
				topologySelection.OnlyInsidePerimeter = this.checkBoxRetrieve.Checked;
				this.exportData.FeatureSelection = topologySelection;
			}
			else if (this.radioButtonPerimeter.Checked == true)
			{
				ItfExportData.PerimeterSelectionData perimeterSelection;
				// Perimeter mode reuses the selection only on an exact type match; switching from
				// another mode creates a fresh PerimeterSelectionData with no perimeter, so an
				// earlier perimeter is not brought back.
				if (this.exportData.FeatureSelection.GetType().Equals(typeof(ItfExportData.PerimeterSelectionData)) == true)
				{
					perimeterSelection = (ItfExportData.PerimeterSelectionData)(this.exportData.FeatureSelection);
				}
				else
				{
					perimeterSelection = new ItfExportData.PerimeterSelectionData(this.exportData);
				}

				perimeterSelection.OnlyInsidePerimeter = this.checkBoxRetrieve.Checked;
				this.exportData.FeatureSelection = perimeterSelection;
			}
			else
			{
				// With no radio button checked, the shared NullSelectionImpl instance stands in
				// for a filter.
				this.exportData.FeatureSelection = ItfExportData.NullSelectionImpl.Instance;
			}

			// On a swap the change handler moves from the old selection to the new one, so only
			// the active selection can trigger redraws, and the outline is redrawn for the new
			// mode, which erases it when the new mode has no perimeter.
			if (!object.ReferenceEquals(oldFeatureSelection, this.exportData.FeatureSelection))
			{
				oldFeatureSelection.PropertyChanged -= this.FeatureSelection_PropertyChanged;
				this.exportData.FeatureSelection.PropertyChanged += this.FeatureSelection_PropertyChanged;
				this.ShowPerimeterInMap();
			}
		}

		private void ShowPerimeterInMap()
		{
			// Drawing can only be done when Map is connected, e.g. a existing map (native or geovia) is open
			if (!this.Document.Map.IsConnected(false)
				|| !this.Document.Map.IsValid(MapLogic.Members.MapInterface))
			{
				return;
			}

			// The finally block gives focus to the map, where the host supports that, and then
			// back to the dialog, even after an early return.
			try
			{
				this.RemovePerimeterInMap();

				var perimeterSelector = this.exportData.FeatureSelection as ItfExportData.PerimeterSelectionData;
				if (perimeterSelector == null || perimeterSelector.Perimeter == null)
				{
					return;
				}

				// Each polygon of the perimeter is drawn as native entities, and their ids are
				// kept so the next RemovePerimeterInMap can erase them.
				foreach (Polygon polygon in perimeterSelector.Perimeter)
				{
					this.nativeMapPerimeterEntities.AddRange(
						this.Document.Map.DrawNativeEntityPolygon(
							polygon,
							this.Document.Map.DocumentSettings.ERPerimeterColorIndex,
							this.Document.Map.DocumentSettings.ERPerimeterPatternName,
							this.Document.Map.DocumentSettings.ERPerimeterPatternSpace,
							this.Document.Map.DocumentSettings.ERPerimeterPatternSpace));
				}
			}
			finally
			{
				if (this.Application.MapInterface.IsImplemented(MapInterface.ImplementedMask.SetFocus))
				{
					this.Application.MapInterface.SetFocus();
				}

				this.Focus();
			}
		}

		/// <summary>
		/// When the map is not connected the stored ids are kept, not cleared, so they can still be
		/// erased by a later call once it is connected.
		/// </summary>
		private void RemovePerimeterInMap()
		{
			// Drawing can only be done when Map is connected, e.g. a existing map (native or geovia) is open
			if (!this.Document.Map.IsConnected(false))
			{
				return;
			}

			this.Document.Map.EraseNativeEntities(this.nativeMapPerimeterEntities.ToArray());
			this.nativeMapPerimeterEntities.Clear();
		}

		private List<IliTable> GetSelectedTables()
		{
			var tables = new List<IliTable>();
			GetSelectedTablesRecursively(this.treeViewExportModel.Nodes, tables);
			return tables;
		}

		/// <summary>
		/// Depth-first walk that collects only checked nodes tagged with an IliTable; the model
		/// node (no tag) and topic nodes (tagged with IliTopic) are passed over whatever their
		/// state, but their children are still visited.
		/// </summary>
		private static void GetSelectedTablesRecursively(
			TreeNodeCollection nodes,
			ICollection<IliTable> tables)
		{
			foreach (TreeNode node in nodes)
			{
				var table = node.Tag as IliTable;

				if (node.Checked && table != null)
				{
					tables.Add(table);
				}

				GetSelectedTablesRecursively(node.Nodes, tables);
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
			Justification = "Although Runtime would work, I think its to evil.")]
		[SuppressMessage("Microsoft.Contracts", "CC1057:AvoidUncalledPrivateCode",
			Justification = "They should be used, now comment this line out :)")]
		private static FileInfo GetFileInfo(string path, out string errorMessage)
		{
			FileInfo fileInfo = null;

			try
			{
				// This catches path
				// - that contains invalid chars for CreateFile
				//   void => 'new FileInfo(path)' throws 'System.ArgumentException'
				// - that are null or empty
				//   void => 'new FileInfo(path)' throws 'System.ArgumentException'
				fileInfo = new FileInfo(path);
				errorMessage = null;
			}
			catch (ArgumentException ex)
			{
				errorMessage = ex.Message;
			}
			catch (SecurityException ex)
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

		/// <summary>
		/// Returns null with a "log file needed" message for an empty box; the error provider
		/// removes its icon when the message is null, so a valid path clears an earlier error.
		/// </summary>
		private FileInfo GetLogFile()
		{
			string errorMessage;

			FileInfo fileInfo;
			if (string.IsNullOrEmpty(this.textBoxLogFile.Text))
			{
				errorMessage = Resources.WarningLogFileNeededBeforeContinue;
				fileInfo = null;
			}
			else
			{
				fileInfo = GetFileInfo(this.textBoxLogFile.Text, out errorMessage);
			}

			this.fileErrorProvider.SetError(this.textBoxLogFile, errorMessage);

			return fileInfo;
		}

		/// <summary>
		/// Same rules as GetLogFile, applied to the output file box.
		/// </summary>
		private FileInfo GetOutputFile()
		{
			string errorMessage;

			FileInfo fileInfo;
			if (string.IsNullOrEmpty(this.textBoxItfFile.Text))
			{
				errorMessage = Resources.WarningInterlisDataFileNeededBeforeContinue;
				fileInfo = null;
			}
			else
			{
				fileInfo = GetFileInfo(this.textBoxItfFile.Text, out errorMessage);
			}

			this.fileErrorProvider.SetError(this.textBoxItfFile, errorMessage);

			return fileInfo;
		}

		/// <summary>
		/// Called only after a successful export. It records the model id, the ids of checked
		/// tables, both paths and the name of the checked radio button, then saves at application
		/// level.
		/// </summary>
		private void SaveUiSelectionToSettings()
		{
			var settings = InterlisExportSettings.GetInstance(this.Document, Dependency.APPLICATION);

			var selectedModel = this.comboBoxExportModel.SelectedItem as IliModel;
			if (selectedModel == null)
			{
				throw new InvalidOperationException("No IliModel selected");
			}

			var tableIds = new List<long>();
			if (this.treeViewExportModel.Nodes.Count > 0)
			{
				// Walks exactly two levels under the first root, topic then table, and casts each
				// checked table node's Tag to IliTable.
				foreach (TreeNode node in this.treeViewExportModel.Nodes[0].Nodes)
				{
					foreach (TreeNode innerNode in node.Nodes)
					{
						if (innerNode.Checked == true)
						{
							tableIds.Add(((IliTable)(innerNode.Tag)).Id);
						}
					}
				}
			}

			settings.ModelSelection.ModelId = selectedModel.Id;
			settings.ModelSelection.CheckedTableIds = tableIds;

			settings.PathItfFile = this.textBoxItfFile.Text;
			settings.PathLogFile = this.textBoxLogFile.Text;

			// The control's Name is stored, so restoring can look the radio button up by name in
			// groupBoxFilter; with none checked an empty string is stored.
			settings.FilterControlName =
				this.radioButtonExportAll.Checked ? this.radioButtonExportAll.Name :
				this.radioButtonJob.Checked ? this.radioButtonJob.Name :
				this.radioButtonTopology.Checked ? this.radioButtonTopology.Name :
				this.radioButtonPerimeter.Checked ? this.radioButtonPerimeter.Name :
				string.Empty;

			settings.Save(Dependency.APPLICATION);
		}

		[SuppressMessage(
			"Microsoft.Maintainability",
			"CA1502:AvoidExcessiveComplexity",
			Justification = "Looping over it is easier.")]
		private void RestoreSavedUiSelectionsFromSettings()
		{
			// Runs from Load while initComplete is false, so the change events raised here do not
			// update the export data yet.
			InterlisExportSettings settings = InterlisExportSettings.GetInstance(this.Document, Dependency.APPLICATION);

			// ExportModel restauration
			long lastModelId = settings.ModelSelection.ModelId;
			IliModel lastModel = null;
			// Selecting the matching model raises SelectedIndexChanged, which builds its tree; if
			// several items share the id, the last one stays selected.
			foreach (var item in this.comboBoxExportModel.Items)
			{
				if (((IliModel)(item)).Id == lastModelId)
				{
					lastModel = (IliModel)item;
					this.comboBoxExportModel.SelectedItem = item;
				}
			}

			if (lastModel != null)
			{
				InterlisExportSettings.ExportModelSelection lastModelSelection = settings.ModelSelection;

				if (lastModelSelection != null
					&& lastModelSelection.CheckedTableIds.Count > 0
					&& lastModelSelection.ModelId == lastModel.Id)
				{
					this.CheckLastUsedTreeNodes(lastModelSelection);
				}
			}

			// Filter selection restauration
			// based on http://stackoverflow.com/questions/2749521/how-to-find-child-of-parent-by-name-with-winforms
			var groupBoxFilterControls = this.groupBoxFilter.Controls;
			// A radio button disabled for this environment or database is not re-checked, so a
			// saved mode that is no longer available is skipped.
			var lastRadioButton = groupBoxFilterControls[settings.FilterControlName] as RadioButton;
			if (lastRadioButton != null
				&& lastRadioButton.Enabled == true)
			{
				lastRadioButton.Checked = true;
			}

			// Path restauration
			this.textBoxItfFile.Text = settings.PathItfFile;
			this.textBoxLogFile.Text = settings.PathLogFile;
		}

		/// <summary>
		/// Sets the node and then every descendant to the same state, recursing into each child
		/// that has children of its own.
		/// </summary>
		private static void Turn_On_OFF_Childs(TreeNode Node, bool on_off)
		{

			Node.Checked = on_off;

			for (int i = 0; i <= Node.Nodes.Count - 1; i++)
			{
				Node.Nodes[i].Checked = on_off;

				if (Node.Nodes[i].Nodes.Count > 0)
				{
					Turn_On_OFF_Childs(Node.Nodes[i], on_off);
				}
			}
		}

		/// <summary>
		/// Sets the node and each ancestor up to the root to the given state.
		/// </summary>
		private static void Turn_On_OFF_Parents(TreeNode Node, bool on_off)
		{
			Node.Checked = on_off;
			if (Node.Parent != null)
			{
				Turn_On_OFF_Parents(Node.Parent, on_off);
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
			Justification = "ExportForm.HandleCatchedException does it.")]
		private void GetTree()
		{
			var model = this.comboBoxExportModel.SelectedItem as IliModel;
			if (model == null)
			{
				return;
			}

			// add ExportModel elements into TreeView
			// add all relevant elements of ExportTopic into sub tree nodes

			try
			{
				// Layout is suspended while nodes are added, and the finally block resumes it even
				// if reading topics or tables throws.
				this.treeViewExportModel.SuspendLayout();

				this.treeViewExportModel.Nodes.Clear();

				var treeNodeModel = new TreeNode(model.ModelName);
				treeNodeModel.Checked = true;
				this.treeViewExportModel.Nodes.Add(treeNodeModel);

				foreach (IliTopic topic in model.GetIliTopics())
				{
					var treeNodeImportTopic = new TreeNode(topic.IliTopicName);
					treeNodeImportTopic.Checked = true;
					treeNodeImportTopic.Tag = topic;

					treeNodeModel.Nodes.Add(treeNodeImportTopic);

					foreach (IliTable table in topic.GetIliTables())
					{
						if (table.FeatureClass == null)
						{
							logger.ErrorFormat(CultureInfo.InvariantCulture,
								"Could not find a feature class for ILI_TABLE.ID = {0} and ILI_TABLE.F_CLASS_NAME = {1}",
								table.Id,
								table.FClassName);
							continue;
						}

						var treeNodeImportTable = new TreeNode(table.IliTableName);
						treeNodeImportTable.Checked = true;
						treeNodeImportTable.Tag = table;

						treeNodeImportTopic.Nodes.Add(treeNodeImportTable);
					}
				}

				// Only the model node is expanded, so topics are visible and their tables stay
				// collapsed.
				treeNodeModel.Expand();
			}
			finally
			{
				this.treeViewExportModel.ResumeLayout();
			}
		}

		/// <summary>
		/// Unchecks the whole tree, then checks each table whose id is in the saved list, along
		/// with its topic and the model. For example, saved ids {7} leave only table 7, its topic
		/// and the model checked.
		/// </summary>
		private void CheckLastUsedTreeNodes(InterlisExportSettings.ExportModelSelection lastModelSelection)
		{
			if (lastModelSelection == null)
			{
				throw new ArgumentNullException("lastModelSelection");
			}

			// displays the last checked SubjectAreaItem nodes by the last selected ExportModelId
			if (this.treeViewExportModel.Nodes.Count > 0)
			{
				TreeNode nodeModel = this.treeViewExportModel.Nodes[0];

				// on false the level TreeNode Model, TreeNode ImportTopic and TreeNode ImportTable
				Turn_On_OFF_Childs(nodeModel, false);

				foreach (TreeNode nodeCh in nodeModel.Nodes)
				{
					foreach (TreeNode nodeTable in nodeCh.Nodes)
					{
						// A node with no Tag gives null here and is skipped by the check below.
						IliTable table = (IliTable)(nodeTable.Tag);

						if (table != null
							&& lastModelSelection.CheckedTableIds.Contains(table.Id))
						{
							nodeTable.Checked = true;
							Turn_On_OFF_Parents(nodeTable, true);
						}
					}
				}
			}
		}

		private void ShowHelp()
		{
			Application.ShowHelp(
				Resources.Help_InterlisDataExport);
		}

		private void DisableUiPartsAccordingToEnvironment()
		{
			// In the NativeMap product topology mode depends on the map offering selection; any
			// other product turns off both perimeter and topology mode, since they need map
			// interaction.
			switch (ProductInfo.CurrentlyRunning)
			{
				case Product.NativeMap:
					this.radioButtonTopology.Enabled = this.Document.Map.IsValid(MapLogic.Members.MapSelection);
					break;
				default:
					this.radioButtonPerimeter.Enabled =
						this.radioButtonTopology.Enabled = false;
					break;
			}
		}

		/// <summary>
		/// Disposes the container that owns the tooltip and the error provider before the base form
		/// cleans up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates all controls, applies their localized text, sizes and layout from the form's
		/// resources, and wires every event handler used above; CancelButton makes the Escape key
		/// act like the cancel button.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportForm));
			this.tableLayoutLogFile = new System.Windows.Forms.TableLayoutPanel();
			this.buttonLogFile = new System.Windows.Forms.Button();
			this.textBoxLogFile = new System.Windows.Forms.TextBox();
			this.tableLayoutItfFile = new System.Windows.Forms.TableLayoutPanel();
			this.textBoxItfFile = new System.Windows.Forms.TextBox();
			this.buttonItfFile = new System.Windows.Forms.Button();
			this.comboBoxExportModel = new System.Windows.Forms.ComboBox();
			this.treeViewExportModel = new System.Windows.Forms.TreeView();
			this.groupBoxFilter = new System.Windows.Forms.GroupBox();
			this.tableLayoutTopology = new System.Windows.Forms.TableLayoutPanel();
			this.buttonSelectTopologyFeatures = new System.Windows.Forms.Button();
			this.comboBoxFilterTopology = new System.Windows.Forms.ComboBox();
			this.radioButtonExportAll = new System.Windows.Forms.RadioButton();
			this.tableLayoutPerimeter = new System.Windows.Forms.TableLayoutPanel();
			this.buttonDigitizeWindow = new System.Windows.Forms.Button();
			this.buttonDigitizePolygon = new System.Windows.Forms.Button();
			this.buttonSelectPolygon = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBoxFilterJob = new System.Windows.Forms.ComboBox();
			this.radioButtonPerimeter = new System.Windows.Forms.RadioButton();
			this.radioButtonTopology = new System.Windows.Forms.RadioButton();
			this.radioButtonJob = new System.Windows.Forms.RadioButton();
			this.checkBoxRetrieve = new System.Windows.Forms.CheckBox();
			this.saveFileDialogItfFile = new System.Windows.Forms.SaveFileDialog();
			this.buttonExport = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.saveFileDialogLogFile = new System.Windows.Forms.SaveFileDialog();
			this.fileErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
			System.Windows.Forms.GroupBox groupBoxFile = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.GroupBox groupBoxData = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
			groupBoxFile.SuspendLayout();
			this.tableLayoutLogFile.SuspendLayout();
			this.tableLayoutItfFile.SuspendLayout();
			groupBoxData.SuspendLayout();
			this.groupBoxFilter.SuspendLayout();
			this.tableLayoutTopology.SuspendLayout();
			this.tableLayoutPerimeter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fileErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.AutoEllipsis = true;
			label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(label2, "label2");
			label2.AutoEllipsis = true;
			label2.Name = "label2";
			// 
			// label8
			// 
			resources.ApplyResources(label8, "label8");
			label8.AutoEllipsis = true;
			label8.Name = "label8";
			// 
			// groupBoxFile
			// 
			resources.ApplyResources(groupBoxFile, "groupBoxFile");
			groupBoxFile.Controls.Add(this.tableLayoutLogFile);
			groupBoxFile.Controls.Add(this.tableLayoutItfFile);
			groupBoxFile.Controls.Add(label2);
			groupBoxFile.Controls.Add(label1);
			groupBoxFile.Name = "groupBoxFile";
			groupBoxFile.TabStop = false;
			// 
			// tableLayoutLogFile
			// 
			resources.ApplyResources(this.tableLayoutLogFile, "tableLayoutLogFile");
			this.tableLayoutLogFile.Controls.Add(this.buttonLogFile, 2, 0);
			this.tableLayoutLogFile.Controls.Add(this.textBoxLogFile, 0, 0);
			this.tableLayoutLogFile.Name = "tableLayoutLogFile";
			// 
			// buttonLogFile
			// 
			resources.ApplyResources(this.buttonLogFile, "buttonLogFile");
			this.buttonLogFile.Name = "buttonLogFile";
			this.buttonLogFile.Click += new System.EventHandler(this.buttonLogFile_Click);
			// 
			// textBoxLogFile
			// 
			resources.ApplyResources(this.textBoxLogFile, "textBoxLogFile");
			this.textBoxLogFile.Name = "textBoxLogFile";
			this.textBoxLogFile.TextChanged += new System.EventHandler(this.textBoxLogFile_TextChanged);
			this.textBoxLogFile.MouseHover += new System.EventHandler(this.textBoxLogFile_MouseHover);
			// 
			// tableLayoutItfFile
			// 
			resources.ApplyResources(this.tableLayoutItfFile, "tableLayoutItfFile");
			this.tableLayoutItfFile.Controls.Add(this.textBoxItfFile, 0, 0);
			this.tableLayoutItfFile.Controls.Add(this.buttonItfFile, 2, 0);
			this.tableLayoutItfFile.Name = "tableLayoutItfFile";
			// 
			// textBoxItfFile
			// 
			resources.ApplyResources(this.textBoxItfFile, "textBoxItfFile");
			this.textBoxItfFile.Name = "textBoxItfFile";
			this.textBoxItfFile.TextChanged += new System.EventHandler(this.textBoxItfFile_TextChanged);
			this.textBoxItfFile.MouseHover += new System.EventHandler(this.textBoxItfFile_MouseHover);
			// 
			// buttonItfFile
			// 
			resources.ApplyResources(this.buttonItfFile, "buttonItfFile");
			this.buttonItfFile.Name = "buttonItfFile";
			this.buttonItfFile.Click += new System.EventHandler(this.buttonItfFile_Click);
			// 
			// groupBoxData
			// 
			resources.ApplyResources(groupBoxData, "groupBoxData");
			groupBoxData.Controls.Add(label3);
			groupBoxData.Controls.Add(this.comboBoxExportModel);
			groupBoxData.Controls.Add(label8);
			groupBoxData.Controls.Add(this.treeViewExportModel);
			groupBoxData.Name = "groupBoxData";
			groupBoxData.TabStop = false;
			// 
			// label3
			// 
			resources.ApplyResources(label3, "label3");
			label3.AutoEllipsis = true;
			label3.Name = "label3";
			// 
			// comboBoxExportModel
			// 
			resources.ApplyResources(this.comboBoxExportModel, "comboBoxExportModel");
			this.comboBoxExportModel.DisplayMember = "DisplayName";
			this.comboBoxExportModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxExportModel.Name = "comboBoxExportModel";
			this.comboBoxExportModel.Sorted = true;
			this.comboBoxExportModel.SelectedIndexChanged += new System.EventHandler(this.comboBoxExportModel_SelectedIndexChanged);
			// 
			// treeViewExportModel
			// 
			resources.ApplyResources(this.treeViewExportModel, "treeViewExportModel");
			this.treeViewExportModel.CheckBoxes = true;
			this.treeViewExportModel.Name = "treeViewExportModel";
			this.treeViewExportModel.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewExportModel_AfterCheck);
			// 
			// label4
			// 
			resources.ApplyResources(label4, "label4");
			label4.AutoEllipsis = true;
			label4.MaximumSize = new System.Drawing.Size(388, 48);
			label4.Name = "label4";
			// 
			// groupBoxFilter
			// 
			resources.ApplyResources(this.groupBoxFilter, "groupBoxFilter");
			this.groupBoxFilter.Controls.Add(this.tableLayoutTopology);
			this.groupBoxFilter.Controls.Add(this.radioButtonExportAll);
			this.groupBoxFilter.Controls.Add(this.tableLayoutPerimeter);
			this.groupBoxFilter.Controls.Add(this.comboBoxFilterJob);
			this.groupBoxFilter.Controls.Add(this.radioButtonPerimeter);
			this.groupBoxFilter.Controls.Add(this.radioButtonTopology);
			this.groupBoxFilter.Controls.Add(this.radioButtonJob);
			this.groupBoxFilter.Controls.Add(this.checkBoxRetrieve);
			this.groupBoxFilter.Controls.Add(label4);
			this.groupBoxFilter.Name = "groupBoxFilter";
			this.groupBoxFilter.TabStop = false;
			// 
			// tableLayoutTopology
			// 
			resources.ApplyResources(this.tableLayoutTopology, "tableLayoutTopology");
			this.tableLayoutTopology.Controls.Add(this.buttonSelectTopologyFeatures, 1, 0);
			this.tableLayoutTopology.Controls.Add(this.comboBoxFilterTopology, 0, 0);
			this.tableLayoutTopology.Name = "tableLayoutTopology";
			// 
			// buttonSelectTopologyFeatures
			// 
			resources.ApplyResources(this.buttonSelectTopologyFeatures, "buttonSelectTopologyFeatures");
			this.buttonSelectTopologyFeatures.Name = "buttonSelectTopologyFeatures";
			this.buttonSelectTopologyFeatures.Click += new System.EventHandler(this.ButtonSelectTopologyFeatures_Click);
			// 
			// comboBoxFilterTopology
			// 
			resources.ApplyResources(this.comboBoxFilterTopology, "comboBoxFilterTopology");
			this.comboBoxFilterTopology.DisplayMember = "Caption";
			this.comboBoxFilterTopology.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFilterTopology.Name = "comboBoxFilterTopology";
			this.comboBoxFilterTopology.Sorted = true;
			this.comboBoxFilterTopology.SelectedIndexChanged += new System.EventHandler(this.comboBoxFilterTopology_SelectedIndexChanged);
			// 
			// radioButtonExportAll
			// 
			resources.ApplyResources(this.radioButtonExportAll, "radioButtonExportAll");
			this.radioButtonExportAll.AutoEllipsis = true;
			this.radioButtonExportAll.Name = "radioButtonExportAll";
			this.radioButtonExportAll.TabStop = true;
			this.radioButtonExportAll.UseVisualStyleBackColor = true;
			this.radioButtonExportAll.CheckedChanged += new System.EventHandler(this.radioButtonExportAll_CheckedChanged);
			// 
			// tableLayoutPerimeter
			// 
			resources.ApplyResources(this.tableLayoutPerimeter, "tableLayoutPerimeter");
			this.tableLayoutPerimeter.Controls.Add(this.buttonDigitizeWindow, 1, 2);
			this.tableLayoutPerimeter.Controls.Add(this.buttonDigitizePolygon, 1, 1);
			this.tableLayoutPerimeter.Controls.Add(this.buttonSelectPolygon, 1, 0);
			this.tableLayoutPerimeter.Controls.Add(this.label6, 0, 1);
			this.tableLayoutPerimeter.Controls.Add(this.label5, 0, 0);
			this.tableLayoutPerimeter.Controls.Add(this.label7, 0, 2);
			this.tableLayoutPerimeter.Name = "tableLayoutPerimeter";
			// 
			// buttonDigitizeWindow
			// 
			resources.ApplyResources(this.buttonDigitizeWindow, "buttonDigitizeWindow");
			this.buttonDigitizeWindow.Name = "buttonDigitizeWindow";
			this.buttonDigitizeWindow.Click += new System.EventHandler(this.buttonDigitizeWindow_Click);
			// 
			// buttonDigitizePolygon
			// 
			resources.ApplyResources(this.buttonDigitizePolygon, "buttonDigitizePolygon");
			this.buttonDigitizePolygon.Name = "buttonDigitizePolygon";
			this.buttonDigitizePolygon.Click += new System.EventHandler(this.buttonDigitizePolygon_Click);
			// 
			// buttonSelectPolygon
			// 
			resources.ApplyResources(this.buttonSelectPolygon, "buttonSelectPolygon");
			this.buttonSelectPolygon.Name = "buttonSelectPolygon";
			this.buttonSelectPolygon.Click += new System.EventHandler(this.buttonSelectPolygon_Click);
			// 
			// label6
			// 
			this.label6.AutoEllipsis = true;
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label5
			// 
			this.label5.AutoEllipsis = true;
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label7
			// 
			this.label7.AutoEllipsis = true;
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// comboBoxFilterJob
			// 
			resources.ApplyResources(this.comboBoxFilterJob, "comboBoxFilterJob");
			this.comboBoxFilterJob.DisplayMember = "Name";
			this.comboBoxFilterJob.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFilterJob.Name = "comboBoxFilterJob";
			this.comboBoxFilterJob.Sorted = true;
			this.comboBoxFilterJob.SelectedIndexChanged += new System.EventHandler(this.comboBoxFilterJob_SelectedIndexChanged);
			// 
			// radioButtonPerimeter
			// 
			resources.ApplyResources(this.radioButtonPerimeter, "radioButtonPerimeter");
			this.radioButtonPerimeter.AutoEllipsis = true;
			this.radioButtonPerimeter.Name = "radioButtonPerimeter";
			this.radioButtonPerimeter.TabStop = true;
			this.radioButtonPerimeter.CheckedChanged += new System.EventHandler(this.radioButtonPerimeter_CheckedChanged);
			// 
			// radioButtonTopology
			// 
			resources.ApplyResources(this.radioButtonTopology, "radioButtonTopology");
			this.radioButtonTopology.AutoEllipsis = true;
			this.radioButtonTopology.Name = "radioButtonTopology";
			this.radioButtonTopology.TabStop = true;
			this.radioButtonTopology.CheckedChanged += new System.EventHandler(this.radioButtonTopology_CheckedChanged);
			// 
			// radioButtonJob
			// 
			resources.ApplyResources(this.radioButtonJob, "radioButtonJob");
			this.radioButtonJob.AutoEllipsis = true;
			this.radioButtonJob.Name = "radioButtonJob";
			this.radioButtonJob.TabStop = true;
			this.radioButtonJob.CheckedChanged += new System.EventHandler(this.radioButtonJob_CheckedChanged);
			// 
			// checkBoxRetrieve
			// 
			resources.ApplyResources(this.checkBoxRetrieve, "checkBoxRetrieve");
			this.checkBoxRetrieve.AutoEllipsis = true;
			this.checkBoxRetrieve.Name = "checkBoxRetrieve";
			this.checkBoxRetrieve.CheckedChanged += new System.EventHandler(this.checkBoxRetrieve_CheckedChanged);
			// 
			// saveFileDialogItfFile
			// 
			this.saveFileDialogItfFile.DefaultExt = "itf";
			resources.ApplyResources(this.saveFileDialogItfFile, "saveFileDialogItfFile");
			// 
			// buttonExport
			// 
			resources.ApplyResources(this.buttonExport, "buttonExport");
			this.buttonExport.Name = "buttonExport";
			this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// splitContainer
			// 
			resources.ApplyResources(this.splitContainer, "splitContainer");
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(groupBoxFile);
			this.splitContainer.Panel1.Controls.Add(groupBoxData);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.groupBoxFilter);
			// 
			// buttonHelp
			// 
			resources.ApplyResources(this.buttonHelp, "buttonHelp");
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Click += new System.EventHandler(this.ButtonHelp_Click);
			// 
			// saveFileDialogLogFile
			// 
			this.saveFileDialogLogFile.DefaultExt = "txt";
			resources.ApplyResources(this.saveFileDialogLogFile, "saveFileDialogLogFile");
			// 
			// fileErrorProvider
			// 
			this.fileErrorProvider.ContainerControl = this;
			// 
			// ExportForm
			// 
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.splitContainer);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonExport);
			this.Name = "ExportForm";
			this.Load += new System.EventHandler(this.ExportForm_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ExportForm_HelpRequested);
			groupBoxFile.ResumeLayout(false);
			this.tableLayoutLogFile.ResumeLayout(false);
			this.tableLayoutLogFile.PerformLayout();
			this.tableLayoutItfFile.ResumeLayout(false);
			this.tableLayoutItfFile.PerformLayout();
			groupBoxData.ResumeLayout(false);
			this.groupBoxFilter.ResumeLayout(false);
			this.groupBoxFilter.PerformLayout();
			this.tableLayoutTopology.ResumeLayout(false);
			this.tableLayoutTopology.PerformLayout();
			this.tableLayoutPerimeter.ResumeLayout(false);
			this.tableLayoutPerimeter.PerformLayout();
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fileErrorProvider)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
