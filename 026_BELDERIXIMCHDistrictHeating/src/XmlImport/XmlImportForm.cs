using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;
using Autodesk.Map.IM.Workflows;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.CH.DistrictHeating.Properties;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using AcMapThemeUtilMgd;
using Control = System.Windows.Forms.Control;
using UserControl = System.Windows.Forms.UserControl;

namespace BELDERIX.IM.CH.DistrictHeating.XmlImport
{
    /// <summary>
    /// Klasse für den Import von XML-Dateien.
    /// </summary>
    public partial class XmlImportForm : UserControl, IThemeChange
    {

        #region Variables

        /// <summary>
        /// Zugriffsklasse für die Oberfläche
        /// </summary>
        private WorkflowSupport workflowSupport;
        private ProgressBarDialog progressBarDialog;
        private string logFileName;
        private string xmlFileName;

        #endregion

        #region Constructor

        public XmlImportForm(WorkflowSupport workflowSupportCtor)
        {
            this.InitializeComponent();
            // The theme reactor is a shared instance that keeps this control as a subscriber until
            // Unregister runs in Dispose.
            this.Register();
            this.workflowSupport = workflowSupportCtor;
        }

        #endregion

        #region UI Events zum Austauschen der Dateien und Verzeichnisse für den XML-File

        /// <summary>
        /// Klick-Ereignis zum Aufruf des Dialoges für die Suche nach der Datei für den XML-Import.
        /// </summary>
        /// <param name="sender">Ereignisauslösendes Objekt</param>
        /// <param name="e">Parameter des Ereginisses</param>
        private void ButtonXMLSearchPath_Click(object sender, EventArgs e)
        {
            // The helpers return an empty string instead of throwing, so text that is not a valid
            // path still opens the dialog with its defaults.
            SaveFileDialog.InitialDirectory = GetDirectoryName(TextBoxXMLFile.Text);
            SaveFileDialog.FileName = GetFileName(TextBoxXMLFile.Text);
            // A SaveFileDialog is used to choose an input file here. CheckFileExists limits the
            // choice to an existing file, and OverwritePrompt is off in the designer, so choosing
            // one raises no overwrite warning.
            SaveFileDialog.CheckFileExists = true;
            SaveFileDialog.AddExtension = false;
            SaveFileDialog.Filter = "XML-Files (*.xml)|*.xml|All files (*.*)|*.*";

            if (SaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                TextBoxXMLFile.Text = SaveFileDialog.FileName;
            }
        }

        /// <summary>
        /// Klick-Ereignis zum Aufruf des Dialoges für die Suche nach der Datei für den LOG-Import.
        /// </summary>
        /// <param name="sender">Ereignisauslösendes Objekt</param>
        /// <param name="e">Parameter des Ereginisses</param>
        private void ButtonLogSearchPath_Click(object sender, EventArgs e)
        {
            SaveFileDialog.InitialDirectory = GetDirectoryName(TextBoxLogFile.Text);
            SaveFileDialog.FileName = GetFileName(TextBoxLogFile.Text);
            // The log file may not exist yet. AddExtension with DefaultExt "log" turns "import"
            // into "import.log", which passes the extension check in RunImport.
            SaveFileDialog.CheckFileExists = false;
            SaveFileDialog.AddExtension = true;
            SaveFileDialog.DefaultExt = "log";
            SaveFileDialog.Filter = "Log-Files (*.log)|*.log|All files (*.*)|*.*";

            if (SaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                TextBoxLogFile.Text = SaveFileDialog.FileName;
            }
        }
        #endregion

        #region UI Events for Send Import

        ///<summary>
        ///Das Beenden-Event für die GUI-Anwendung "Import XML".
        ///</summary>
        ///<param name="sender">Event Auslöser (Jede erdenkliche Objekt-typ)</param>
        ///<param name="e">Event Parameter</param>
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            this.workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
        }



        /// <summary>
        /// Klick-Ereignis zum Starten des Import-Prozesses.
        /// </summary>
        /// <param name="sender">Ereignisauslösendes Objekt</param>
        /// <param name="e">Parameter des Ereginisses</param>
        private void ButtonRunImport_Click(object sender, EventArgs e)
        {
            this.RunImport();
        }

        #endregion

        #region ImportXml
        /// <summary>
        /// Auszuführender Vorgang des Import-Vorgangs.
        /// </summary>
        private void RunImport()
        {
            // The paths are copied into fields here because the worker thread reads them, not the
            // text boxes.
            this.logFileName = this.TextBoxLogFile.Text;
            this.xmlFileName = this.TextBoxXMLFile.Text;

            // A bare name such as "import.log" has an empty directory part, so Directory.Exists
            // fails and it is rejected. The extension is required too: "C:\temp\import" fails,
            // "C:\temp\import.log" passes.
            if (this.logFileName.Length == 0 || !Directory.Exists(Path.GetDirectoryName(logFileName)) || Path.GetExtension(logFileName).Length == 0)
            {
                MessageBox.Show(Resources.XmlImportLogPathInvalid, Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (this.xmlFileName.Length == 0 || !File.Exists(this.xmlFileName))
            {
                MessageBox.Show(Resources.XmlImportXmlPathInvalid, Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            using (BackgroundWorker importWorker = new BackgroundWorker())
            {
                this.progressBarDialog = new ProgressBarDialog();
                // Progress updates from the worker are marshalled through the dialog's WPF
                // dispatcher.
                ProgressDataWpf statusDisplay = new ProgressDataWpf(this.progressBarDialog.Dispatcher);

                this.progressBarDialog.StatusDisplay = statusDisplay;

                importWorker.DoWork += this.ImportWorkerDoWork;
                importWorker.RunWorkerCompleted += this.ExportWorkerDone;

                this.progressBarDialog.StatusDisplay.StartTimer();
                // The worker starts only after the dialog has loaded, so the modal loop is running
                // before the completion handler closes the dialog.
                this.progressBarDialog.Loaded += (a, e) => importWorker.RunWorkerAsync(this.progressBarDialog.StatusDisplay);

                // This blocks until ExportWorkerDone closes the dialog. The worker and the dialog
                // live only inside this using block.
                this.progressBarDialog.ShowDialog();
                this.progressBarDialog.Close();
            }
        }

        /// <summary>
        /// Arbeitsprozess (Asynchron) des Hintergrundvorganges für den XML-Import.
        /// </summary>
        /// <param name="sender">Event Auslöser (Jede erdenkliche Objekt-typ)</param>
        /// <param name="e">Event Parameter</param>
        private void ImportWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // This is the StatusDisplay passed to RunWorkerAsync; ImportData reports its progress
            // through it.
            IProgressData statusDisplay = (IProgressData)e.Argument;

            try
            {
                // This runs on the worker thread, using the document connection and the paths
                // captured in RunImport.
                ImportData importData = new ImportData(this.xmlFileName, this.workflowSupport.Document.Connection, statusDisplay, this.logFileName, this.workflowSupport.Document.Name);

                if (importData.RunXMLImport())
                {
                    // {0} receives a line break and {1} the log path, so the message points the
                    // user to the log.
                    e.Result = string.Format(Resources.XmlImportEndSuccessfull, Environment.NewLine, this.logFileName);
                }
                else
                {
                    // A false result still counts as a finished import; only the message text
                    // differs.
                    e.Result = string.Format(Resources.XmlImportEndWithWarningsErrors, Environment.NewLine, this.logFileName);
                }
            }
            catch (Exception)
            {
                // Cancel marks the exception case. The exception itself is discarded, and only the
                // fixed resource text reaches the user.
                e.Cancel = true;
                e.Result = Resources.XmlImportEndsWithException;
            }
        }

        /// <summary>
        /// Abschluss des Hintergrundvorganges für den XML-Import.
        /// </summary>
        /// <param name="sender">Event Auslöser (Jede erdenkliche Objekt-typ)</param>
        /// <param name="e">Event Parameter</param>
        private void ExportWorkerDone(object sender, RunWorkerCompletedEventArgs e)
        {
            // Completion is raised on the thread that started the worker, so the dialog can be
            // closed here directly.
            this.progressBarDialog.StatusDisplay.StopTimer();
            this.progressBarDialog.Close();

            // Return before reading e.Result, because reading Result on a cancelled run throws
            // InvalidOperationException.
            if (e.Cancelled)
            {
                MessageBox.Show(Resources.XmlImportEndsWithException, Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // On this path Result always holds one of the two formatted messages from
            // ImportWorkerDoWork.
            string result = e.Result.ToString();

            MessageBox.Show(result, Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region Sicherere Zugriffsklassen für die Pfade und Dateinamen

        /// <summary>
        /// Gibt den Dateinamen aus dem übergebenen Sring zurück (ohne Fehler)
        /// </summary>
        /// <param name="PathName"> Verzeichnis mit Datei (oder auch nur das Verzeichnis alleine) als String</param>
        /// <returns>Gibt den Dateinamen bzw. bei Fehler einen leeren String zurück</returns>
        private string GetFileName(string PathName)
        {
            try
            {
                return Path.GetFileName(PathName);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gibt das Verzeichnis aus dem übergebenen String zurück (ohne Fehler)
        /// </summary>
        /// <param name="PathName">Verzeichnis mit Datei (oder auch nur das Verzeichnis alleine) als String</param>
        /// <returns>Gibt den Verzeichnisnamen bzw. bei Fehler einen leeren String zurück</returns>
        private string GetDirectoryName(string PathName)
        {
            try
            {
                return Path.GetDirectoryName(PathName);
            }
            catch (Exception)
            {

                return string.Empty;
            }

        }


        #endregion

        #region Theme

        /// <summary>
        /// Registriert das Import-Element beim AcMapTheme Subcriber.
        /// </summary>
        public void Register()
        {
            AcMapThemeReactor.Instance.AddSubscriber(this);

        }

        /// <summary>
        /// De-Registriert das Import-Element beim AcMapTheme Subcriber.
        /// </summary>
        public void Unregister()
        {
            AcMapThemeReactor.Instance.RemoveSubscriber(this);
        }

        /// <summary>
        /// Event für die Änderung des Theme-Setzens in der AcMap Anwendung.
        /// </summary>
        public void OnThemeChanged()
        {
            this.UpdateTheme();
        }

        private void UpdateTheme()
        {
            // The panel background and text follow the current AcMap theme; the child controls
            // below are recolored one by one.
            this.BackColor = AcMapThemeUtilMgd.AcMapCurrentTheme.PaletteTabBackgroundColor;
            this.ForeColor = AcMapThemeUtilMgd.AcMapCurrentTheme.ControlTextColor;

            this.ButtonXMLSearchPath.SetThemeColor();
            this.ButtonLogSearchPath.SetThemeColor();
            this.ButtonRunImport.SetThemeColor();
            this.ButtonClose.SetThemeColor();
            this.TextBoxXMLFile.SetThemeColor();
            this.TextBoxLogFile.SetThemeColor();
        }

        #endregion

        #region KON

        /// <summary>
        /// Entfernen der Verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">Wahr, wenn die verwaltet Ressourcen entfernt werden sollen, ansonsten Falsch.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // Do not forget to de-register from the theme subscriber!!!!
            if (disposing)
            {
                // Without this the shared theme reactor would keep a reference to the disposed
                // control and keep calling OnThemeChanged on it.
                this.Unregister();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
