/*
 * Flyin panel that collects an XTF source file, a log file path, an import narrative and a flag
 * for disabling feature rules, then runs the import through ImportController. Choosing a source
 * file re-derives the log path and the narrative from that path, and AllowImport re-checks all
 * three inputs after each change to enable or disable Import. During the import the whole control
 * is disabled and a progress dialog is shown; the returned status then appears in a message box
 * whose icon follows its severity. The control subscribes to the theme reactor and unsubscribes
 * when disposed.
 */
using Autodesk.Map.IM.Workflows;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Controller;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;
using static BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Constants;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Triggers;
using BELDERIX.IM.CH.Wastewater.Properties;
using log4net;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.UI;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.UI
{
    /// <summary>
    /// Implements IThemeChange so the theme reactor singleton can hold it as a subscriber through
    /// Register and Unregister.
    /// </summary>
    public class VSAKEKImportUserControl : UserControl, AcMapThemeUtilMgd.IThemeChange
    {
        #region " Fields "

        #region " Private Fields "

        /// <summary>
        /// Only the second constructor sets this; Close reads its flyin and the import reads its
        /// Document.
        /// </summary>
        private WorkflowSupport workflowSupport;
        /// <summary>
        /// Used only in the import's catch block, and only the second constructor sets it.
        /// </summary>
        private ILog applicationLogger;
        #endregion "  Private Fields"

        #region " Designer Fields "

        private IContainer components;
        private Panel ButtonPanel;
        private AcMapThemedButton CancelButton;
        private AcMapThemedButton ImportButton;
        private AcMapThemedGroupBox ImportJobGroupBox;
        private AcMapThemedTextBox ImportNarrativeTextBox;
        private AcMapThemedLabel ImportNarrativeLabel;
        private AcMapThemedGroupBox SavePathDocGroupBox;
        private AcMapThemedButton SelectLogFilePathButton;
        private AcMapThemedButton ChooseXtfImportFileButton;
        private AcMapThemedTextBox LogFilePathTextBox;
        private AcMapThemedTextBox VSAKEKFileNameTextBox;
        private AcMapThemedLabel logFilePathLabel;
        private AcMapThemedLabel xtfExportPathLabel;
        private Panel MainPanel;
        /// <summary>
        /// The designer starts this checked; its state is passed to ImportController.Run as the
        /// rule-disabling flag.
        /// </summary>
        private AcmapThemedCheckBox DisableAllFeatureRulesCheckBox;
        #endregion "  Designer Fields"

        #endregion "  Fields"

        #region " Constructors and Destructors"

        /// <summary>
        /// Initializes a new instance of the <see cref = "VSAKEKImportUserControl" /> class.
        /// </summary>
        public VSAKEKImportUserControl()
        {
            InitializeComponent();
            // This constructor subscribes at once, while the other subscribes in the Load handler,
            // because it attaches no Load handler here.
            Register();
        }

        /// <summary>
        /// Initializes a new instance of the VSAKEKImportUserControl class.
        /// </summary>
        /// <param name="wfSupport">
        /// The wf support.
        /// </param>
        public VSAKEKImportUserControl(WorkflowSupport wfSupport, ILog appLogger)
        {
            workflowSupport = wfSupport;
            applicationLogger = appLogger;
        
            InitializeComponent();
            // Set after InitializeComponent so that DPI scaling replaces the Inherit mode the
            // designer code assigns.
            AutoScaleDimensions = new SizeF(ControlHiPPIHelper.StandardDPIX, ControlHiPPIHelper.StandardDPIY);
            AutoScaleMode = AutoScaleMode.Dpi;

            PerformLayout();

            // Field values depend on a loaded control, so they are filled in on Load rather than
            // here.
            Load += DocumentFlyIn_Load;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Unregistering on dispose removes this control from the reactor singleton's
            // subscribers, since the singleton outlives the control.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            if (disposing)
            {
                Unregister();
            }

            base.Dispose(disposing);
        }

        #endregion "  Constructors and Destructors"

        #region " Event Handlers"

        /// <summary>
        /// Handles the Load event of the DocumentFlyIn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void DocumentFlyIn_Load(object sender, EventArgs e)
        {
            // The theme is applied first; the narrative and log path are then derived from the
            // file text box, and AllowImport runs last because it validates those derived values.
            OnThemeChanged();

            Register();

            SetImportNarrative();
            SetLogFile();
            AllowImport();
        }
        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Disposes the control first, then asks the workflow flyin to hide its user controls; the
        /// workflowSupport field stays readable after Dispose.
        /// </summary>
        private void Close()
        {
            Dispose();
            workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
        }

        /// <summary>
        /// All three checks must pass: an existing source file, a usable log path and a non-empty
        /// narrative. The first failure disables Import and stops.
        /// </summary>
        private void AllowImport()
        {
            if (!IsValidFileName(VSAKEKFileNameTextBox.Text))
            {
                ImportButton.Enabled = false;
                return;
            }

            if (!IsValidPath(LogFilePathTextBox.Text))
            {
                ImportButton.Enabled = false;
                return;
            }

            if (!IsValidImportNarrative(ImportNarrativeTextBox.Text))
            {
                ImportButton.Enabled = false;
                return;
            }

            ImportButton.Enabled = true;
        }
        /// <summary>
        /// Requires a file that exists, not just a well-formed path.
        /// </summary>
        private bool IsValidFileName(string toValidateFileName)
        {
            return !string.IsNullOrEmpty(toValidateFileName) && System.IO.File.Exists(toValidateFileName);
        }

        /// <summary>
        /// Accepts an existing file, or a new file whose folder exists, so a log file that is not
        /// yet written still passes. For example, a new name in an existing folder is valid.
        /// Malformed paths make GetDirectoryName throw, and the catch turns that into false.
        /// </summary>
        private bool IsValidPath(string toValidateFileName)
        {
            try
            {
                return !string.IsNullOrEmpty(toValidateFileName) &&
                       (System.IO.File.Exists(toValidateFileName) ||
                        System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(toValidateFileName)));
            }
            catch
            {
                return false;
            }
        }

        private bool IsValidImportNarrative(string nameToValidate)
        {
            return !string.IsNullOrEmpty(nameToValidate);
        }

        private void ChooseXtfImportFileButton_Click(object sender, EventArgs e)
        {
            // Passes true so that only an existing XTF file can be picked.
            var chooseFileResult = ChooseFileResult.ChooseXTFFile(true);
            if (chooseFileResult.IsSuccessful)
            {
                VSAKEKFileNameTextBox.Text = chooseFileResult.FullFileName;
            }

            // These run even when the dialog is cancelled, so the narrative and log path are
            // rewritten from whatever the file text box holds, replacing manual edits.
            SetLogFile();
            SetImportNarrative();
            AllowImport();
        }

        private void SelectLogFilePathButton_Click(object sender, EventArgs e)
        {
            // Uses save mode without an existence check so that a log file that does not yet exist
            // can be named.
            var chooseFileResult = ChooseFileResult.ChooseFile(Resources.VSAKEKImport_LogFileFilter, Resources.VSAKEKImport_LogFileExtension, false, true);
            if (chooseFileResult.IsSuccessful)
            {
                LogFilePathTextBox.Text = chooseFileResult.FullFileName;
            }

            AllowImport();
        }

        /// <summary>
        /// Uses the source file name without its extension, or the resource default when there is
        /// no valid file, followed by a timestamp. The timestamp is day.month.year and 24-hour
        /// time, in the invariant culture, so each run gets a distinct narrative.
        /// </summary>
        private void SetImportNarrative()
        {
            var importeNarrative = Resources.VSAKEKImport_NarrativeTextBoxDefault;
            if (IsValidFileName(VSAKEKFileNameTextBox.Text))
            {
                var selectedXtfFile = VSAKEKFileNameTextBox.Text;
                try
                {
                    importeNarrative = System.IO.Path.GetFileNameWithoutExtension(selectedXtfFile);
                }
                catch
                {
                    // ignored
                }
            }
            ImportNarrativeTextBox.Text = importeNarrative + " " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Derives the log path from the source path by putting the resource log extension in place
        /// of the file's extension, or appending it when there is none. For example, a path ending
        /// in net.xtf becomes one ending in net plus the log extension. Without a valid source
        /// file, it falls back to a temp path.
        /// </summary>
        private void SetLogFile()
        {
            if (IsValidFileName(VSAKEKFileNameTextBox.Text))
            {
                var fileName = VSAKEKFileNameTextBox.Text;
                var extension = System.IO.Path.GetExtension(fileName);
                if (string.IsNullOrEmpty(extension))
                {
                    fileName = fileName + Resources.VSAKEKImport_LogFileExtension;
                }
                else
                {
                    fileName = fileName.Replace(extension, Resources.VSAKEKImport_LogFileExtension);
                }
                LogFilePathTextBox.Text = fileName;
            }
            else
            {
                SetLogFileToTemp();
            }
        }

        private void SetLogFileToTemp()
        {
            // GetTempFileName creates an empty .tmp file. It is deleted so that only its unique
            // name is kept; if deletion fails, the name is still used.
            var logFile = System.IO.Path.GetTempFileName();
            try
            {
                if (System.IO.File.Exists(logFile))
                {
                    System.IO.File.Delete(logFile);
                }
            }
            catch
            {
                // ignored, use the temporary file name
            }

            // Swaps the .tmp suffix for the log extension, giving a unique log path in the temp
            // folder.
            LogFilePathTextBox.Text = logFile.Replace(".tmp", Resources.VSAKEKImport_LogFileExtension);
        }

        /// <summary>
        /// An async void event handler. Every failure is caught inside so that nothing escapes to
        /// the message loop, and finally re-enables the control.
        /// </summary>
        private async void ImportButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabling the whole control stops a second import or a field edit while this one
                // runs.
                Enabled = false;

                
                Cursor currsorBefore = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;





                ProgressBarDialog pbd = new ProgressBarDialog();


                // The progress data is bound to the current UI thread's dispatcher.
                pbd.StatusDisplay = new ProgressDataWpf(System.Windows.Threading.Dispatcher.CurrentDispatcher, 2);

                pbd.Show();
                pbd.StatusDisplay.StartTimer();



                
                // The controller works on the workflow's document. The progress dialog is closed
                // and the cursor restored only after the awaited Run completes.
                var importController = new ImportController(workflowSupport.Document);
                var result = await importController.Run(VSAKEKFileNameTextBox.Text, LogFilePathTextBox.Text,
                    ImportNarrativeTextBox.Text, DisableAllFeatureRulesCheckBox.Checked, pbd.StatusDisplay);

                pbd.StatusDisplay.StopTimer();
                pbd.Close();
                
                System.Windows.Forms.Cursor.Current = currsorBefore;








                MessageBoxIcon messageBoxIcon;
                // Error and Abortion both get the error icon, Warning gets the warning icon, and
                // every other status gets the information icon.
                switch (result)
                {
                    case ResultStatus.Error:
                    case ResultStatus.Abortion:
                        messageBoxIcon = MessageBoxIcon.Error;
                        break;
                    case ResultStatus.Warning:
                        messageBoxIcon = MessageBoxIcon.Warning;
                        break;
                    default:
                        messageBoxIcon = MessageBoxIcon.Information;
                        break;
                }

                Messages m = new Messages();
                // The message text is looked up by the returned status, so each status needs an
                // entry in GetResultMessages.
                MessageBox.Show(m.GetResultMessages[result],
                    Resources.VSAKEKImport_MessageBoxCaption, MessageBoxButtons.OK, messageBoxIcon);


                
            }
            catch (Exception exception)
            {
                // Logs the caption at error level and the exception message at debug level, then
                // shows the full exception text to the user.
                applicationLogger.Error(Resources.VSAKEKImport_MessageBoxCaption);
                applicationLogger.Debug(exception.Message);
                MessageBox.Show(exception.ToString(), Resources.VSAKEKImport_MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Enabled = true;
            }
        }

        #endregion " Event Handlers"

        #region " Theme Methods "

        /// <summary>
        /// Register to AcMapThemeReactor
        /// </summary>
        public void Register()
        {
            // Adds this control to the reactor singleton's subscribers; Dispose calls Unregister
            // to match.
            AcMapThemeUtilMgd.AcMapThemeSingleton<AcMapThemeUtilMgd.AcMapThemeReactor>.Instance.AddSubscriber(this);
        }

        /// <summary>
        /// Unregister from AcMapThemeReactor
        /// </summary>
        public void Unregister()
        {
            AcMapThemeUtilMgd.AcMapThemeSingleton<AcMapThemeUtilMgd.AcMapThemeReactor>.Instance.RemoveSubscriber(this);
        }

        /// <summary>
        /// Called when [theme changed].
        /// </summary>
        public void OnThemeChanged()
        {
            // The helper refreshes the control tree for the theme first; UpdateTheme then sets
            // panel colours and the themed buttons and text boxes explicitly.
            AcMapThemeUtilMgd.AcMapThemeHelper.RefreshForTheme(this);
            UpdateTheme();
        }

        /// <summary>
        /// Updates the theme.
        /// </summary>
        private void UpdateTheme()
        {
            BackColor = AcMapThemeUtilMgd.AcMapCurrentTheme.PaletteTabBackgroundColor;
            ForeColor = AcMapThemeUtilMgd.AcMapCurrentTheme.ControlTextColor;

            CancelButton.SetThemeColor();
            ImportButton.SetThemeColor();
            SelectLogFilePathButton.SetThemeColor();
            ChooseXtfImportFileButton.SetThemeColor();

            ImportNarrativeTextBox.SetThemeColor();
            LogFilePathTextBox.SetThemeColor();
            VSAKEKFileNameTextBox.SetThemeColor();

            ButtonPanel.BackColor = AcMapThemeUtilMgd.AcMapCurrentTheme.PaletteTabBackgroundColor;
            ButtonPanel.ForeColor = AcMapThemeUtilMgd.AcMapCurrentTheme.ControlTextColor;

            MainPanel.BackColor = AcMapThemeUtilMgd.AcMapCurrentTheme.PaletteTabBackgroundColor;
            MainPanel.ForeColor = AcMapThemeUtilMgd.AcMapCurrentTheme.ControlTextColor;
        }
        #endregion " Theme Methods"

        #region " Designer "

        /// <summary>
        /// Several resource keys and Name values differ from the field names, for example the file
        /// text box is keyed as Interlis2FullFileNameTextBox. Renaming a field leaves its resources
        /// intact, but changing a key string loses that control's text and layout.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(VSAKEKImportUserControl));
            ButtonPanel = new Panel();
            CancelButton = new AcMapThemedButton();
            ImportButton = new AcMapThemedButton();
            ImportJobGroupBox = new AcMapThemedGroupBox();
            DisableAllFeatureRulesCheckBox = new AcmapThemedCheckBox();
            ImportNarrativeTextBox = new AcMapThemedTextBox(true, (IFocusController)null);
            ImportNarrativeLabel = new AcMapThemedLabel();
            SavePathDocGroupBox = new AcMapThemedGroupBox();
            SelectLogFilePathButton = new AcMapThemedButton();
            ChooseXtfImportFileButton = new AcMapThemedButton();
            LogFilePathTextBox = new AcMapThemedTextBox(true, (IFocusController)null);
            VSAKEKFileNameTextBox = new AcMapThemedTextBox(true, (IFocusController)null);
            logFilePathLabel = new AcMapThemedLabel();
            xtfExportPathLabel = new AcMapThemedLabel();
            MainPanel = new Panel();
            ButtonPanel.SuspendLayout();
            ImportJobGroupBox.SuspendLayout();
            SavePathDocGroupBox.SuspendLayout();
            MainPanel.SuspendLayout();
            SuspendLayout();
            // 
            // ButtonPanel
            // 
            resources.ApplyResources(ButtonPanel, "ButtonPanel");
            ButtonPanel.Controls.Add(CancelButton);
            ButtonPanel.Controls.Add(ImportButton);
            ButtonPanel.Name = "ButtonPanel";
            ButtonPanel.TabStop = true;
            // 
            // CancelButton
            // 
            resources.ApplyResources(CancelButton, "CancelButton");
            CancelButton.Name = "CancelButton";
            CancelButton.UseVisualStyleBackColor = true;
            CancelButton.Click += CancelButton_Click;
            // 
            // ImportButton
            // 
            resources.ApplyResources(ImportButton, "ImportButton");
            ImportButton.Name = "ImportButton";
            ImportButton.UseVisualStyleBackColor = true;
            ImportButton.Click += ImportButton_Click;
            // 
            // ImportJobGroupBox
            // 
            resources.ApplyResources(ImportJobGroupBox, "ImportJobGroupBox");
            ImportJobGroupBox.Controls.Add(DisableAllFeatureRulesCheckBox);
            ImportJobGroupBox.Controls.Add(ImportNarrativeTextBox);
            ImportJobGroupBox.Controls.Add(ImportNarrativeLabel);
            ImportJobGroupBox.Name = "ImportJobGroupBox";
            ImportJobGroupBox.TabStop = false;
            // 
            // DisableAllFeatureRulesCheckBox
            // 
            resources.ApplyResources(DisableAllFeatureRulesCheckBox, "DisableAllFeatureRulesCheckBox");
            DisableAllFeatureRulesCheckBox.Checked = true;
            DisableAllFeatureRulesCheckBox.CheckState = CheckState.Checked;
            DisableAllFeatureRulesCheckBox.Name = "DisableAllFeatureRulesCheckBox";
            DisableAllFeatureRulesCheckBox.UseVisualStyleBackColor = true;
            // 
            // ImportNarrativeTextBox
            // 
            resources.ApplyResources(ImportNarrativeTextBox, "ImportJobNarrativeTextBox");
            ImportNarrativeTextBox.Name = "ImportJobNarrativeTextBox";
            ImportNarrativeTextBox.Multiline = true;
            ImportNarrativeTextBox.WordWrap = true;
            ImportNarrativeTextBox.ScrollBars = ScrollBars.Vertical;
            ImportNarrativeTextBox.AcceptsReturn = true;
            ImportNarrativeTextBox.AcceptsTab = true;
            // 
            // ImportNarrativeLabel
            // 
            resources.ApplyResources(ImportNarrativeLabel, "ImportJobNarrativeLabel");
            ImportNarrativeLabel.Name = "ImportJobNarrativeLabel";
            // 
            // SavePathDocGroupBox
            // 
            resources.ApplyResources(SavePathDocGroupBox, "SavePathDocGroupBox");
            SavePathDocGroupBox.Controls.Add(SelectLogFilePathButton);
            SavePathDocGroupBox.Controls.Add(ChooseXtfImportFileButton);
            SavePathDocGroupBox.Controls.Add(LogFilePathTextBox);
            SavePathDocGroupBox.Controls.Add(VSAKEKFileNameTextBox);
            SavePathDocGroupBox.Controls.Add(logFilePathLabel);
            SavePathDocGroupBox.Controls.Add(xtfExportPathLabel);
            SavePathDocGroupBox.Name = "SavePathDocGroupBox";
            SavePathDocGroupBox.TabStop = false;
            // 
            // SelectLogFilePathButton
            // 
            resources.ApplyResources(SelectLogFilePathButton, "SelectLogFilePathButton");
            SelectLogFilePathButton.Name = "SelectLogFilePathButton";
            SelectLogFilePathButton.UseVisualStyleBackColor = true;
            SelectLogFilePathButton.Click += SelectLogFilePathButton_Click;
            // 
            // ChooseXtfImportFileButton
            // 
            resources.ApplyResources(ChooseXtfImportFileButton, "ChooseXtfImportFileButton");
            ChooseXtfImportFileButton.Name = "ChooseXtfImportFileButton";
            ChooseXtfImportFileButton.UseVisualStyleBackColor = true;
            ChooseXtfImportFileButton.Click += ChooseXtfImportFileButton_Click;
            // 
            // LogFilePathTextBox
            // 
            resources.ApplyResources(LogFilePathTextBox, "LogFilePathTextBox");
            LogFilePathTextBox.Name = "LogFilePathTextBox";
            // 
            // VSAKEKFileNameTextBox
            // 
            resources.ApplyResources(VSAKEKFileNameTextBox, "Interlis2FullFileNameTextBox");
            VSAKEKFileNameTextBox.Name = "Interlis2FullFileNameTextBox";
            // 
            // logFilePathLabel
            // 
            resources.ApplyResources(logFilePathLabel, "logFilePathLabel");
            logFilePathLabel.Name = "logFilePathLabel";
            // 
            // xtfExportPathLabel
            // 
            resources.ApplyResources(xtfExportPathLabel, "xtfExportPathLabel");
            xtfExportPathLabel.Name = "xtfExportPathLabel";
            // 
            // MainPanel
            // 
            resources.ApplyResources(MainPanel, "MainPanel");
            MainPanel.BackColor = SystemColors.Control;
            MainPanel.Controls.Add(SavePathDocGroupBox);
            MainPanel.Controls.Add(ImportJobGroupBox);
            MainPanel.Controls.Add(ButtonPanel);
            MainPanel.Name = "MainPanel";
            // 
            // VSAKEKImportUserControl
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            Controls.Add(MainPanel);
            Name = "Interlis2ImportUserControl";
            ButtonPanel.ResumeLayout(false);
            ImportJobGroupBox.ResumeLayout(false);
            ImportJobGroupBox.PerformLayout();
            SavePathDocGroupBox.ResumeLayout(false);
            SavePathDocGroupBox.PerformLayout();
            MainPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion " Designer"
    }
}
