/*
 * A docked panel where the user picks features in an embedded feature-selection control, chooses
 * an output folder and runs an export on a background worker behind a modal progress dialog. The
 * constructor builds the controls and embeds the selector, and Load then sets the localized texts,
 * creates the exporter data from the document connection, marks the form ready and subscribes to
 * theme changes. An export click creates the output file, splits the selection into conductor
 * features and per-class point features, validates them, then shows the progress dialog, which
 * starts the worker once it has loaded. The worker hands back a string, where empty means success.
 * Closing unsubscribes, disposes the control and hides the fly-in.
 */
using AcMapThemeUtilMgd;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;
using Autodesk.Map.IM.Utilities;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.CH.Electric.Properties;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.UI
{
    /// <summary>
    /// Receives OnThemeChanged from the theme reactor between Register, called at the end of Load,
    /// and Unregister, called in Close.
    /// </summary>
    public class ExportForm : UserControl, IThemeChange
    {
        private WorkflowSupport workflowsupport;
        private ILog mapLogger;
        private AdaptricityExporterData exportData;
        /// <summary>
        /// Set only at the end of Load; RunExport_Click returns early until then because exportData
        /// does not exist before Load.
        /// </summary>
        private bool initComplete = false;
        /// <summary>
        /// Kept as a field so ExportWorker_Done, which runs after the worker finishes, can stop the
        /// timer on this same dialog and close it.
        /// </summary>
        private ProgressBarDialog exportProgressBarDialog;
        private IContainer components;
        private AcMapThemedButton exportButton;
        private AcMapThemedButton closeExportButton;
        private AcMapThemedLabel titleLabel;
        private AcMapThemedGroupBox groupBoxFilePath;
        private AcMapThemedButton selectExportPathButton;
        private AcMapThemedTextBox exportPathTextBox;
        private AcMapThemedGroupBox groupBoxExports;

        public ExportForm(WorkflowSupport wfsupport)
        {
            this.InitializeComponent();
            this.workflowsupport = wfsupport;
            // The selector is added before anything else goes into groupBoxExports, so it is
            // Controls[0] there, which RunExport_Click relies on.
            this.AddFeatureSelector();

            this.Load += this.ExportForm_Load;
        }

        private void ExportForm_Load(object sender, EventArgs e)
        {
            this.exportButton.Text = Resources.ExportFormExport;
            this.closeExportButton.Text = Resources.ExportFormClose;
            this.selectExportPathButton.Text = "...";

            this.titleLabel.Text = Resources.ExportFormDataExport;
            this.groupBoxFilePath.Text = Resources.ExportFormSaveLocation;
            this.groupBoxExports.Text = Resources.ExportFormChooseExport;

            this.mapLogger = LogManager.GetLogger(this.GetType());
            this.exportData = new AdaptricityExporterData(this.workflowsupport.Document.Connection, this.mapLogger);

            this.initComplete = true;

            this.Register();
        }

        private void AddFeatureSelector()
        {
            var data = new FeatureSelectionData(this.workflowsupport, "elexport_ada", null);
            var fsDesktop = (FeatureSelectionControlDesktop)WorkflowUserControlFactory.Create(data);
            // The selector's theme is applied once here; UpdateTheme does not touch it on later
            // theme changes.
            fsDesktop.OnThemeChanged();
            this.groupBoxExports.Controls.Add(fsDesktop);
        }

        private void CloseExport_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Unregister runs before Dispose so the theme reactor stops calling into this control,
        /// then the fly-in hides its user controls.
        /// </summary>
        private void Close()
        {
            this.Unregister();
            this.Dispose();
            this.workflowsupport.WorkflowExplorerFlyIn.HideUserControls();
        }

        private void SelectExportPathButton_Click(object sender, EventArgs e)
        {
            var exportPathResult = this.SelectExportPath();
            if (exportPathResult.Item1)
            {
                this.exportPathTextBox.Text = exportPathResult.Item2;
            }
        }

        /// <summary>
        /// Starts at the user's Documents folder every time; on cancel it returns (false, empty
        /// string), and the caller then leaves the text box as it was.
        /// </summary>
        private Tuple<bool, string> SelectExportPath()
        {
            var folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                return new Tuple<bool, string>(true, folderBrowserDialog.SelectedPath);
            }
            return new Tuple<bool, string>(false, string.Empty);
        }

        private void ExportPath_TextChanged(object sender, EventArgs e)
        {
            // Only paths that exist are passed on, so while a path is half typed, e.g. "C:\Da" on
            // the way to "C:\Data", exportData keeps the last existing folder it was given.
            if (System.IO.Directory.Exists(this.exportPathTextBox.Text))
            {
                this.exportData.SetOutputDirectory(this.exportPathTextBox.Text);
            }
        }

        private void RunExport_Click(object sender, EventArgs e)
        {
            if (!this.initComplete) return;

            // Relies on the output directory set through the text box; if the file can't be
            // created the export stops with the invalid-path message.
            if (!this.exportData.CreateFileForExport())
            {
                System.Windows.Forms.MessageBox.Show(Resources.ExpAdaptricityInvalidPath, Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Every feature of the class named EL_CONDUCTOR goes into one flat list, and each
            // other class becomes one dictionary entry keyed by its feature class, each feature
            // paired with its geometry.
            Dictionary<FeatureClass, List<AdaptricityExporterPointFeature>> pointObjects = new Dictionary<FeatureClass, List<AdaptricityExporterPointFeature>>();
            List<Feature> conductorFeatures = new List<Feature>();
            try
            {
                FeatureSelectionData fsData = (FeatureSelectionData)((FeatureSelectionControlDesktop)this.groupBoxExports.Controls[0]).Data;
                foreach (var fClass in fsData.SelectedFeatures)
                {
                    if (fClass.Key.Name == "EL_CONDUCTOR")
                    {
                        conductorFeatures.AddRange(fClass.Value.ToList());
                    }
                    else
                    {
                        var features = new List<AdaptricityExporterPointFeature>();
                        foreach (var f in fClass.Value)
                        {
                            var pointFeature = new AdaptricityExporterPointFeature(f, f.Geometry);
                            features.Add(pointFeature);
                        }
                        // Dictionary.Add throws if the same feature class is added twice, and that
                        // lands in the catch below like any other failure.
                        pointObjects.Add(fClass.Key, features);
                    }

                }

                foreach (var utilityFeatureClass in fsData.SelectedUtilityFeatures)
                {
                    // For utility features the class name is read from the attribute class;
                    // conductors keep only the attribute feature, and points pair it with the
                    // geometry of the geometry feature.
                    if (utilityFeatureClass.Key.AttrFeatureClass.Name == "EL_CONDUCTOR")
                    {
                        conductorFeatures.AddRange(utilityFeatureClass.Value.Select(uf => uf.AttrFeature).ToList());
                    }
                    else
                    {
                        var features = new List<AdaptricityExporterPointFeature>();
                        foreach (var f in utilityFeatureClass.Value)
                        {
                            var pointFeature = new AdaptricityExporterPointFeature(f.AttrFeature, f.GeomFeature.Geometry);
                            features.Add(pointFeature);
                        }
                        pointObjects.Add(utilityFeatureClass.Key.AttrFeatureClass, features);
                    }
                }
            }
            catch
            {
                // Any exception while reading the selection, including a failed cast of
                // Controls[0], ends the export here with the no-data message.
                System.Windows.Forms.MessageBox.Show(Resources.ExpAdaptricityNoDataError, Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            this.exportData.ConductorsFeatures = conductorFeatures;
            this.exportData.AdditionalPointFeatures = pointObjects;

            string message = string.Empty;
            // Validation runs on the lists just assigned, and its out message is shown as is when
            // it fails.
            if (!this.exportData.IsValidData(out message))
            {
                System.Windows.Forms.MessageBox.Show(message, Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            this.exportProgressBarDialog = new ProgressBarDialog();
            this.exportProgressBarDialog.StatusDisplay = new ProgressDataWpf(this.exportProgressBarDialog.Dispatcher, 4);

            using (var exportWorker = new BackgroundWorker())
            {
                exportWorker.DoWork += this.ExportWorker_DoWork;
                exportWorker.RunWorkerCompleted += this.ExportWorker_Done;
                this.exportProgressBarDialog.StatusDisplay.StartTimer();
                // The worker starts only once the dialog has loaded, so progress updates have a
                // live dispatcher to post to. ShowDialog blocks until ExportWorker_Done closes the
                // dialog, and only then does the using block dispose the worker.
                this.exportProgressBarDialog.Loaded += (s, x) =>
                {
                    exportWorker.RunWorkerAsync(this.exportProgressBarDialog.StatusDisplay);
                };
                this.exportProgressBarDialog.ShowDialog();
            }

        }

        private void ExportWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // This is the StatusDisplay passed to RunWorkerAsync, so the exporter reports progress
            // to the dialog that is showing.
            ProgressDataWpf progressData = (ProgressDataWpf)e.Argument;

            try
            {
                AdaptricityExporter exporter = new AdaptricityExporter(this.exportData);
                string exportUnsuccessfulObjectNames = exporter.Run(progressData);
                // ExportWorker_Done treats an empty string as full success and shows any other
                // text to the user.
                e.Result = exportUnsuccessfulObjectNames;
            }
            catch (Exception ex)
            {
                // An exception is turned into its message through the same Result, so the
                // completed handler shows it as a warning rather than receiving a faulted worker.
                e.Result = ex.Message;
            }
        }

        private void ExportWorker_Done(object sender, RunWorkerCompletedEventArgs e)
        {
            // Closing the dialog ends the ShowDialog call in RunExport_Click; the timer is stopped
            // first.
            this.exportProgressBarDialog.StatusDisplay.StopTimer();
            this.exportProgressBarDialog.Close();

            // Both outcomes add the log-file note: empty text gives an information box, and any
            // other text is shown first in a warning box.
            var resultValue = e.Result.ToString();
            if (string.IsNullOrEmpty(resultValue))
            {
                System.Windows.Forms.MessageBox.Show(String.Format("{0}\n{1}", Resources.ExportFinishedSuccessfully, Resources.ExportFinishedLogFileMessage), Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            System.Windows.Forms.MessageBox.Show(String.Format("{0}\n{1}", resultValue, Resources.ExportFinishedLogFileMessage), Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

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
            this.UpdateTheme();
        }

        private void UpdateTheme()
        {
            // Colors come from the current theme; only the form itself, the three buttons and the
            // path text box are recolored here.
            this.BackColor = AcMapThemeUtilMgd.AcMapCurrentTheme.PaletteTabBackgroundColor;
            this.ForeColor = AcMapThemeUtilMgd.AcMapCurrentTheme.ControlTextColor;

            this.exportButton.SetThemeColor();
            this.closeExportButton.SetThemeColor();
            this.selectExportPathButton.SetThemeColor();
            this.exportPathTextBox.SetThemeColor();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Base disposal runs whether or not components exists.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fixed designer layout: the export group box is anchored on all four sides so it takes
        /// the extra height, while the path box and buttons stay anchored to the bottom. The German
        /// default texts here are replaced with resources in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.exportButton = new AcMapThemedButton();
            this.closeExportButton = new AcMapThemedButton();
            this.titleLabel = new AcMapThemedLabel();
            this.groupBoxFilePath = new AcMapThemedGroupBox();
            this.selectExportPathButton = new AcMapThemedButton();
            this.exportPathTextBox = new AcMapThemedTextBox(true, null);
            this.groupBoxExports = new AcMapThemedGroupBox();
            this.groupBoxFilePath.SuspendLayout();
            this.SuspendLayout();
            // 
            // exportButton
            // 
            this.exportButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.exportButton.Location = new System.Drawing.Point(3, 522);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(130, 25);
            this.exportButton.TabIndex = 1;
            this.exportButton.Text = "Exportieren";
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new EventHandler(this.RunExport_Click);
            // 
            // closeExportButton
            // 
            this.closeExportButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.closeExportButton.Location = new System.Drawing.Point(150, 522);
            this.closeExportButton.Name = "closeExportButton";
            this.closeExportButton.Size = new System.Drawing.Size(130, 25);
            this.closeExportButton.TabIndex = 0;
            this.closeExportButton.Text = "Schliessen";
            this.closeExportButton.UseVisualStyleBackColor = true;
            this.closeExportButton.Click += new EventHandler(this.CloseExport_Click);
            // 
            // titleLabel
            // 
            this.titleLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.titleLabel.ImeMode = ImeMode.NoControl;
            this.titleLabel.Location = new System.Drawing.Point(0, 0);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(283, 25);
            this.titleLabel.TabIndex = 4;
            this.titleLabel.Text = "Daten-Export";
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBoxFilePath
            // 
            this.groupBoxFilePath.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBoxFilePath.Controls.Add(this.selectExportPathButton);
            this.groupBoxFilePath.Controls.Add(this.exportPathTextBox);
            this.groupBoxFilePath.Location = new System.Drawing.Point(3, 466);
            this.groupBoxFilePath.Name = "groupBoxFilePath";
            this.groupBoxFilePath.Size = new System.Drawing.Size(277, 50);
            this.groupBoxFilePath.TabIndex = 8;
            this.groupBoxFilePath.TabStop = false;
            this.groupBoxFilePath.Text = "Speicherort:";
            // 
            // selectExportPathButton
            // 
            this.selectExportPathButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.selectExportPathButton.ImeMode = ImeMode.NoControl;
            this.selectExportPathButton.Location = new System.Drawing.Point(247, 19);
            this.selectExportPathButton.Name = "selectExportPathButton";
            this.selectExportPathButton.Size = new System.Drawing.Size(24, 20);
            this.selectExportPathButton.TabIndex = 4;
            this.selectExportPathButton.Text = "...";
            this.selectExportPathButton.UseVisualStyleBackColor = true;
            this.selectExportPathButton.Click += new EventHandler(this.SelectExportPathButton_Click);
            // 
            // exportPathTextBox
            // 
            this.exportPathTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.exportPathTextBox.Location = new System.Drawing.Point(6, 19);
            this.exportPathTextBox.Name = "exportPathTextBox";
            this.exportPathTextBox.Size = new System.Drawing.Size(235, 20);
            this.exportPathTextBox.TabIndex = 3;
            this.exportPathTextBox.TextChanged += new EventHandler(this.ExportPath_TextChanged);
            // 
            // groupBoxExports
            // 
            this.groupBoxExports.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBoxExports.Location = new System.Drawing.Point(3, 28);
            this.groupBoxExports.Name = "groupBoxExports";
            this.groupBoxExports.Size = new System.Drawing.Size(277, 434);
            this.groupBoxExports.TabIndex = 9;
            this.groupBoxExports.TabStop = false;
            this.groupBoxExports.Text = "Exports Auswählen:";
            // 
            // ExportForm
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBoxExports);
            this.Controls.Add(this.groupBoxFilePath);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.closeExportButton);
            this.Controls.Add(this.exportButton);
            this.Name = "ExportForm";
            this.Size = new System.Drawing.Size(283, 557);
            this.groupBoxFilePath.ResumeLayout(false);
            this.groupBoxFilePath.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
