/*
 * Provides the workflow panel where the user picks Excel export definitions and a target folder,
 * then starts the export. On construction the panel applies DPI scaling, subscribes to theme
 * changes and fills a checked list with the active OiExcelExport entries read from the document
 * connection. The Export button is enabled only while at least one entry is checked and the path
 * is not empty. Export opens a progress dialog and runs ExportController on a BackgroundWorker.
 * The worker's result decides which message box is shown when the run finishes. Disposal
 * unsubscribes from the theme reactor.
 */
using AcMapThemeUtilMgd;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;
using Autodesk.Map.IM.Workflows;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.Data.Export.Excel.DbTables;
using BELDERIX.IM.Data.Export.Excel.Enums;
using BELDERIX.IM.Data.Export.Excel.Export;
using BELDERIX.IM.Data.Export.Excel.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BELDERIX.IM.Data.Export.Excel.Workflows.UI
{
    /// <summary>
    /// UI for Excel export
    /// </summary>
    /// <seealso cref="UserControl" />
    public class ExcelExportUI : UserControl, IThemeChange
    {
        WorkflowSupport workflowSupport = null;

        ProgressBarDialog progressBarDialog;

        IContainer components;
        AcMapThemedLabel titleLabel;
        AcMapThemedGroupBox groupBoxExports;
        AcMapThemedTextBox exportPathTextBox;
        AcMapThemedButton selectExportPathButton;
        AcMapThemedButton exportButton;
        AcMapThemedButton cancelButton;
        CheckedListBox checkedListBox;
        AcMapThemedButton unselectAllButton;
        AcMapThemedButton selectAllButton;
        AcMapThemedGroupBox groupBoxFilePath;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExcelExportUI"/> class.
        /// </summary>
        /// <param name="workflowSupport">The workflow support</param>
        public ExcelExportUI(WorkflowSupport workflowSupport)
        {
            InitializeComponent();
            // Replaces the Font scaling set in InitializeComponent with DPI scaling measured
            // against the standard DPI.
            AutoScaleDimensions = new SizeF(ControlHiPPIHelper.StandardDPIX, ControlHiPPIHelper.StandardDPIY);
            AutoScaleMode = AutoScaleMode.Dpi;
            PerformLayout();
            // The subscription made here is removed in Dispose(bool) through Unregister.
            Register();
            // Must be assigned before Init, because Init reads the document connection from it.
            this.workflowSupport = workflowSupport;
            Init();
            UpdateTheme();
        }

        private void Init()
        {
            // Starts disabled; only ValidateForm enables it.
            exportButton.Enabled = false;
            //Get Exports from Opinet
            var exports = OiExcelExport.GetEntries(workflowSupport.Document.Connection)
                                       .Where(item => item.Active)
                                       .ToList();

            // Clearing first means a repeated Init does not add the entries twice. Entries are
            // added in ExportName order and all unchecked.
            checkedListBox.Items.Clear();
            foreach (var export in exports.OrderBy(item => item.ExportName))
            {
                checkedListBox.Items.Add(export, false);
            }
        }

        /// <summary>
        /// Handles the Click event of the selectExportPathButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void selectExportPathButton_Click(object sender, EventArgs e)
        {
            var dlg = new FolderBrowserDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                exportPathTextBox.Text = dlg.SelectedPath;
            }
        }

        private void ValidateForm()
        {
            bool valid = true;
            // Both conditions must hold. For example, two checked entries with an empty path still
            // leave the button disabled.
            valid &= checkedListBox.CheckedItems.Count > 0;
            valid &= exportPathTextBox.Text.Length > 0;

            exportButton.Enabled = valid;
        }

        /// <summary>
        /// Handles the Click event of the cancelButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Disposing also unregisters the panel from theme updates before the fly-in hides it.
            this.Dispose();
            workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
        }

        /// <summary>
        /// Handles the Click event of the exportButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void exportButton_Click(object sender, EventArgs e)
        {
            using (var exportWorker = new BackgroundWorker())
            {
                progressBarDialog = new ProgressBarDialog();
                // The progress total is the number of checked exports; for example, three checked
                // entries give a total of 3.
                var progressData= new ProgressDataWpf(progressBarDialog.Dispatcher, checkedListBox.CheckedItems.OfType<OiExcelExport>().Count());
                progressBarDialog.StatusDisplay = progressData;
                exportWorker.DoWork += ExportWorker_DoWork;
                exportWorker.RunWorkerCompleted += ExportWorker_Done;
                progressBarDialog.StatusDisplay.StartTimer();
                // Starting the worker from Loaded means the export begins only once the dialog is
                // up. The dialog's status display is passed in as the worker argument.
                progressBarDialog.Loaded += (cn, @as) =>
                {
                    exportWorker.RunWorkerAsync(progressBarDialog.StatusDisplay);
                };
                progressBarDialog.ShowDialog();
                // ExportWorker_Done also closes the dialog, so the worker has finished by the time
                // the using block disposes it.
                progressBarDialog.Close();
            }
        }

        private void ExportWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // This is the StatusDisplay object handed over by RunWorkerAsync.
            var progressData = (IProgressData)e.Argument;
            // Exceptions are caught without being rethrown, so the completed event sees no Error.
            // Instead, the Result left null with Cancelled false leads ExportWorker_Done to show
            // the exception message.
            try 
            {
                var exportController = new ExportController(workflowSupport.Document.Connection, exportPathTextBox.Text);
                var exportSets = checkedListBox.CheckedItems.OfType<OiExcelExport>();
                if (exportController.IsReadyForExport)
                {
                    var exportResult = exportController.WriteFiles(exportSets, progressData, ExportFormats.XLSX);                    
                    e.Result = exportResult;
                }
                else 
                {
                    // Marks the run as cancelled, which ExportWorker_Done reports as an export
                    // that never started.
                    e.Cancel = true;
                    e.Result = Resources.ExportErrorNotStarted;
                }
            }
            catch
            {
            }
        }

        private void ExportWorker_Done(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarDialog.StatusDisplay.StopTimer();
            progressBarDialog.Close();
            // The Cancelled check comes before e.Result is read, so a cancelled run never reaches
            // the Result test.
            if (e.Error != null || (!e.Cancelled && e.Result == null))
            {                
                MessageBox.Show(Resources.ExportEndsWithException, Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (e.Cancelled)
            {
                MessageBox.Show(Resources.ExportErrorNotStarted, Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            var result = e.Result.ToString();

            // An empty result means success. Any other text, such as a summary of errors or
            // warnings, is shown with a warning icon.
            if (string.IsNullOrEmpty(result))
            {
                MessageBox.Show($"{Resources.ExportFinishedSuccessfully}\n{Resources.ExportFinishedLogFileMessage}", Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            MessageBox.Show($"{result}\n{Resources.ExportFinishedLogFileMessage}", Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Handles the Click event of the selectAllButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void selectAllButton_Click(object sender, EventArgs e)
        {
            CheckAllItemsInListBox(true);
        }

        /// <summary>
        /// Handles the Click event of the unselectAllButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void unselectAllButton_Click(object sender, EventArgs e)
        {
            CheckAllItemsInListBox(false);
        }

        private void CheckAllItemsInListBox(bool check)
        {
            // Each item's position among the OiExcelExport items is its list index, because Init
            // adds only those objects. Every SetItemChecked call raises ItemCheck, which schedules
            // a new validation.
            foreach (var item in checkedListBox.Items.OfType<OiExcelExport>().Select((item, index) => new { item, index }).ToList())
            {
                checkedListBox.SetItemChecked(item.index, check);
            }
        }

        private void checkedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the checked state changes, so CheckedItems still holds the
            // old state. BeginInvoke delays ValidateForm until the change has been applied.
            BeginInvoke(new Action(ValidateForm));
        }

        private void exportPathTextBox_TextChanged(object sender, EventArgs e)
        {
            // Path edits are validated at once, because Text already holds the new value.
            ValidateForm();
        }

        /// <summary>
        /// Registers this instance.
        /// </summary>
        public void Register()
        {
            // Once subscribed, the reactor calls OnThemeChanged when the theme changes.
            AcMapThemeSingleton<AcMapThemeReactor>.Instance.AddSubscriber(this);
        }

        /// <summary>
        /// Unregisters this instance.
        /// </summary>
        public void Unregister()
        {
            AcMapThemeSingleton<AcMapThemeReactor>.Instance.RemoveSubscriber(this);
        }

        /// <summary>
        /// Called when [theme changed].
        /// </summary>
        public void OnThemeChanged()
        {
            UpdateTheme();
        }

        /// <summary>
        /// Updates the theme.
        /// </summary>
        private void UpdateTheme()
        {

            // Runs from the constructor and from OnThemeChanged, so the colors always follow the
            // current theme.
            BackColor = AcMapCurrentTheme.PaletteTabBackgroundColor;
            ForeColor = AcMapCurrentTheme.ControlTextColor;
            exportPathTextBox.SetThemeColor();
            selectExportPathButton.SetThemeColor();
            exportButton.SetThemeColor();
            cancelButton.SetThemeColor();
            unselectAllButton.SetThemeColor();
            selectAllButton.SetThemeColor();
            // The CheckedListBox is a plain WinForms control, so its colors are set directly
            // instead of through SetThemeColor.
            checkedListBox.ForeColor = AcMapCurrentTheme.ControlTextColor;
            checkedListBox.BackColor = AcMapCurrentTheme.ComboBoxBackgroundTopColor;
        }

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
            // Unsubscribing on dispose stops the theme reactor from calling into a disposed
            // control.
            if (disposing)
            {
                Unregister();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ExcelExportUI));
            this.titleLabel = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
            this.groupBoxExports = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox();
            this.unselectAllButton = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.selectAllButton = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.checkedListBox = new System.Windows.Forms.CheckedListBox();
            this.selectExportPathButton = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.exportPathTextBox = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox(true, null);
            this.exportButton = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.cancelButton = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.groupBoxFilePath = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox();
            this.groupBoxExports.SuspendLayout();
            this.groupBoxFilePath.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // groupBoxExports
            // 
            resources.ApplyResources(this.groupBoxExports, "groupBoxExports");
            this.groupBoxExports.Controls.Add(this.unselectAllButton);
            this.groupBoxExports.Controls.Add(this.selectAllButton);
            this.groupBoxExports.Controls.Add(this.checkedListBox);
            this.groupBoxExports.Name = "groupBoxExports";
            this.groupBoxExports.TabStop = false;
            // 
            // unselectAllButton
            // 
            resources.ApplyResources(this.unselectAllButton, "unselectAllButton");
            this.unselectAllButton.Name = "unselectAllButton";
            this.unselectAllButton.UseVisualStyleBackColor = true;
            this.unselectAllButton.Click += new System.EventHandler(this.unselectAllButton_Click);
            // 
            // selectAllButton
            // 
            resources.ApplyResources(this.selectAllButton, "selectAllButton");
            this.selectAllButton.Name = "selectAllButton";
            this.selectAllButton.UseVisualStyleBackColor = true;
            this.selectAllButton.Click += new System.EventHandler(this.selectAllButton_Click);
            // 
            // checkedListBox
            // 
            resources.ApplyResources(this.checkedListBox, "checkedListBox");
            this.checkedListBox.FormattingEnabled = true;
            this.checkedListBox.Name = "checkedListBox";
            this.checkedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox_ItemCheck);
            // 
            // selectExportPathButton
            // 
            resources.ApplyResources(this.selectExportPathButton, "selectExportPathButton");
            this.selectExportPathButton.Name = "selectExportPathButton";
            this.selectExportPathButton.UseVisualStyleBackColor = true;
            this.selectExportPathButton.Click += new System.EventHandler(this.selectExportPathButton_Click);
            // 
            // exportPathTextBox
            // 
            resources.ApplyResources(this.exportPathTextBox, "exportPathTextBox");
            this.exportPathTextBox.Name = "exportPathTextBox";
            this.exportPathTextBox.TextChanged += new System.EventHandler(this.exportPathTextBox_TextChanged);
            // 
            // exportButton
            // 
            resources.ApplyResources(this.exportButton, "exportButton");
            this.exportButton.Name = "exportButton";
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // groupBoxFilePath
            // 
            resources.ApplyResources(this.groupBoxFilePath, "groupBoxFilePath");
            this.groupBoxFilePath.Controls.Add(this.selectExportPathButton);
            this.groupBoxFilePath.Controls.Add(this.exportPathTextBox);
            this.groupBoxFilePath.Name = "groupBoxFilePath";
            this.groupBoxFilePath.TabStop = false;
            // 
            // ExcelExportUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxFilePath);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.exportButton);
            this.Controls.Add(this.groupBoxExports);
            this.Controls.Add(this.titleLabel);
            this.Name = "ExcelExportUI";
            this.groupBoxExports.ResumeLayout(false);
            this.groupBoxFilePath.ResumeLayout(false);
            this.groupBoxFilePath.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
