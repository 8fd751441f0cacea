using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using log4net;



namespace BELDERIX.IM.API.MultiExecution
{

    public sealed class MultiExecutionSettings
    {
        /// <summary>
        /// Dialog, action and feature class name are required; titles fall back to fixed text, and
        /// a null logger is stored as given.
        /// </summary>
        public MultiExecutionSettings(Dialog autodeskDialog, ILog logger, string dialogTitle, string progressbarText, string featureClassName, string genModuleName, Func<Feature, MultiExecutionHandler, MultiExecutionSettings, MultiExecutionResult> executionFunc)
        {
            if (autodeskDialog == null)
            {
                throw new ArgumentNullException(nameof(autodeskDialog));
            }

            if (executionFunc == null)
            {
                throw new ArgumentNullException(nameof(executionFunc));
            }

            if (string.IsNullOrWhiteSpace(featureClassName))
            {
                throw new ArgumentNullException(nameof(featureClassName));
            }

            AutodeskDialog = autodeskDialog;
            Logger = logger;
            DialogTitle = dialogTitle ?? "DialogTitle missing";
            ProgressbarText = progressbarText ?? "ProgressbarText missing";
            FeatureClassName = featureClassName;
            GenModuleName = genModuleName;
            ExecutionFunc = executionFunc;
            // Defaults: a fixed log file name, with both message and log switched on.
            LogFileName = "BELDERIX_API_Log.txt";
            ShowMessage = true;
            WriteLog = true;
        }

        public Dialog AutodeskDialog { get; private set; }
        public ILog Logger { get; private set; }
        public string DialogTitle { get; private set; }
        public string ProgressbarText { get; private set; }
        public string FeatureClassName { get; private set; }
        public string GenModuleName { get; private set; }
        public Func<Feature, MultiExecutionHandler, MultiExecutionSettings, MultiExecutionResult> ExecutionFunc { get; private set; }

        public bool ExecuteCurrentRecordOnly { get; set; }

        public bool ShowMessage { get; set; }

        public bool WriteLog { get; set; }

        public string LogFileName { get; set; }

        /// <summary>
        /// Free slot for extra data the action can read through the settings it receives.
        /// </summary>
        public object OtherSettings { get; set; }
    }
}
