/*
 * View model behind the start dialog. OpenAndReadConfigFile lets the user pick a configuration
 * file. ValidateConfig then reads it through the model's ConvertRuleController and copies the
 * rule's name, version, template path and description into bound properties. IsReadyForRunning
 * becomes true only when the file is read, the convert rule is ready and its template file exists;
 * each failing step sets a matching Message instead. EnabledExecuteButton is derived from
 * IsReadyForRunning and ProcessIsRunning, and RunExport is left for the window to set.
 */
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.DWG.Export.Common.ConvertRules;

namespace BELDERIX.IM.DWG.Export.PlugIn.ViewModel
{
    using BELDERIX.IM.DWG.Export.Common.Config;
    using BELDERIX.IM.DWG.Export.PlugIn.Properties;

    public class StartExportModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Stays false unless set from outside; the start window sets it when the user clicks
        /// Execute.
        /// </summary>
        public bool RunExport { get; set; }

        /// <summary>
        /// Created together with the model and reused for every configuration file the user opens.
        /// </summary>
        internal ConvertRuleController RuleController { get; private set; } = new ConvertRuleController();

        /// <summary>
        /// Shows the resource placeholder until a file is chosen; the setter is private, so only
        /// the loading code changes it.
        /// </summary>
        private string selectedConfigFile = Resources.StartExportModelNonSelected;
        public string SelectedConfigFile
        {
            get { return selectedConfigFile; }
            private set { selectedConfigFile = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// The configuration fields show "-" until a rule is loaded. If a later file fails to read,
        /// or its rule is not ready, they keep the values of the previous rule.
        /// </summary>
        private string configName = "-";
        public string ConfigName
        {
            get { return configName; }
            private set { configName = value; OnPropertyChanged(); }
        }

        private string configTemplatePath = "-";
        public string ConfigTemplatePath
        {
            get { return configTemplatePath; }
            private set { configTemplatePath = value; OnPropertyChanged(); }
        }

        private string configVersion = "-";
        public string ConfigVersion
        {
            get { return configVersion; }
            private set { configVersion = value; OnPropertyChanged(); }
        }

        private string configDescription = "-";
        public string ConfigDescription
        {
            get { return configDescription; }
            private set { configDescription = value; OnPropertyChanged(); }
        }

        private string message = "-";
        public string Message
        {
            get { return message; }
            set { message = value; OnPropertyChanged(); }
        }

        private string processInfo = "-";
        public string ProcessInfo
        {
            get { return processInfo; }
            set { processInfo = value; OnPropertyChanged(); }
        }

        private bool processIsRunning = false;
        public bool ProcessIsRunning
        {
            get { return this.processIsRunning; }
            // Also raises a change for EnabledExecuteButton, because that property has no setter
            // and its bindings would not refresh otherwise.
            set { this.processIsRunning = value; OnPropertyChanged(); OnPropertyChanged("EnabledExecuteButton"); }
        }

        private bool isReadyForRunning = false;
        public bool IsReadyForRunning
        {
            get { return this.isReadyForRunning; }
            set { this.isReadyForRunning = value; OnPropertyChanged(); OnPropertyChanged("EnabledExecuteButton"); }
        }

        public bool EnabledExecuteButton
        {
            // True only when the model is ready and not running. After a valid config loads, ready
            // is true and running is false, so the button is enabled; while a load is in progress,
            // running is true and the button is disabled.
            get { if (this.isReadyForRunning == true && this.processIsRunning == false) return true; else return false; }
        }

        private bool writeWithObjectData = true;
        public bool WriteWithObjectData
        {
            get { return this.writeWithObjectData; }
            set { this.writeWithObjectData = value; OnPropertyChanged(); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters can call this without
        /// arguments.
        /// </summary>
        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        TBConnection tbConnection;

        public StartExportModel(TBConnection connection)
        {
            tbConnection = connection;

            this.InitLogger();
        }


        private void InitLogger()
        {
        }

        public void OpenAndReadConfigFile()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = Resources.OpenConfigFileDialogTitle;
            openFileDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyComputer);
            openFileDialog.Filter = Resources.OpenConfigFileDialogFileFilter;
            // FilterIndex is 1-based, so this selects the first entry of the resource filter
            // string.
            openFileDialog.FilterIndex = 1;
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            openFileDialog.RestoreDirectory = true;

            // On cancel, the method returns before validation, and SelectedConfigFile and all the
            // other properties keep their values.
            if (openFileDialog.ShowDialog() is DialogResult.OK)
                this.SelectedConfigFile = openFileDialog.FileName;
            else
                return;


            ValidateConfig();
        }

        private void ValidateConfig()
        {
            // The checks run in the order read, rule ready, template present. The first failure
            // sets IsReadyForRunning to false, sets its own message and stops.
            if (this.RuleController.ReadConfiguration(this.SelectedConfigFile) is false)
            {
                IsReadyForRunning = false;
                Message = Resources.StartExportModelCouldNotReadConfig;
                return;
            }

            if (this.RuleController.IsConvertRuleReady is false)
            {
                IsReadyForRunning = false;
                Message = Resources.StartExportModelCouldNotLoadConfig;
                return;
            }
            else
            {
                // The loaded message is set before the template check and is replaced if the
                // template file is missing.
                Message = Resources.StartExportModelConfigLoaded;
            }

            ExportConvertRule convertRule = this.RuleController.GetExportConvertRule();
            this.ConfigName = convertRule.Name;
            this.ConfigVersion = convertRule.ConfigVersion;
            this.ConfigTemplatePath = convertRule.TemplatePath;
            this.ConfigDescription = convertRule.Description;

            // File.Exists returns false for a null or empty path and for a file the process cannot
            // access, and each of these blocks the export.
            var templateExist = File.Exists(convertRule.TemplatePath);

            if (templateExist == false)
            {
                IsReadyForRunning = false;
                Message = Resources.StartExportModelCouldNotFindTemplate;
                return;
            }

            // Reached only when all three checks pass.
            IsReadyForRunning = true;
        }

        /// <summary>
        /// Used as a pair around a long step: start sets ProcessIsRunning to true and end sets it
        /// to false, and each also shows its message in ProcessInfo.
        /// </summary>
        public void SetStartProcessInfos(string message)
        {
            this.ProcessIsRunning = true;
            this.ProcessInfo = message;
        }

        public void SetEndProcessInfos(string message)
        {
            this.ProcessIsRunning = false;
            this.ProcessInfo = message;
        }
    }
}
