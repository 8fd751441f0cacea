/*
 * Bundles everything MultiExecutionHelper needs for one run: the dialog, logger, texts, feature
 * class name, module name and the per-feature function, plus switches for messages and logging.
 * Required values are checked in the constructor; the switches, LogFileName and OtherSettings can
 * be changed afterwards, before Execute creates the handler from them.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using log4net;



namespace BELDERIX.IM.API.MultiExecution
{

    public sealed class MultiExecutionSettings
    {
        public MultiExecutionSettings(Dialog dialog, ILog logger, string dialogTitle, string progressBarText, string batchEditTable, string transactionGroup, Func<Feature, MultiExecutionHandler, MultiExecutionSettings, MultiExecutionResult> action)
        {
            if (dialog == null)
            {
                throw new ArgumentNullException(nameof(dialog));
            }

            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            // A blank name throws ArgumentNullException even for a non-null whitespace string such
            // as " ".
            if (string.IsNullOrWhiteSpace(batchEditTable))
            {
                throw new ArgumentNullException(nameof(batchEditTable));
            }

            AutodeskDialog = dialog;
            Logger = logger;
            DialogTitle = dialogTitle ?? "DialogTitle missing";
            ProgressbarText = progressBarText ?? "ProgressbarText missing";
            // This becomes the key the helper looks up among the active connection's feature
            // classes.
            FeatureClassName = batchEditTable;
            GenModuleName = transactionGroup;
            ExecutionFunc = action;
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
        /// The whole settings object is passed to ExecutionFunc for every feature, so this can
        /// carry caller data into it.
        /// </summary>
        public object OtherSettings { get; set; }
    }
}
