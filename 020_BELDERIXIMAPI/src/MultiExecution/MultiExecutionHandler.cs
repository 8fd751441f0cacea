using System.Globalization;
using System.IO;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.API.Properties;

namespace BELDERIX.IM.API.MultiExecution
{
    /// <summary>
    /// Collects the errors of a run over several features, shows its progress and reports at the
    /// end: a message with the outcome and, when errors occurred, a log file listing them.
    /// </summary>
    public sealed class MultiExecutionHandler : IDisposable
    {
        private readonly List<string> errors = new List<string>();
        private bool showMessage;
        private readonly bool writeLog;
        private ProgressDataCommandLine progress;

        public MultiExecutionHandler(bool showMessage, bool writeLog = false)
        {
            this.showMessage = showMessage;
            this.writeLog = writeLog;
        }

        /// <summary>
        /// Name of the log file, written to the temporary folder.
        /// </summary>
        public string LogFileName { get; set; } = "BELDERIX_API_Log.txt";

        public void SetNoMessage()
        {
            showMessage = false;
        }

        public void AddError(string message)
        {
            errors.Add(message);
        }

        public void AddError(long fid, string message)
        {
            errors.Add(string.Format(CultureInfo.InvariantCulture, "FID {0}: {1}", fid, message));
        }

        public void RunProgressBar(string text, int maximum)
        {
            progress?.Dispose();
            progress = new ProgressDataCommandLine(false) { TaskName = text, TaskStepName = text, MaxFeatureCounter = maximum };
        }

        public void SetProgressBarValue(int value)
        {
            if (progress != null)
            {
                progress.CurrentFeatureCounter = value;
            }
        }

        /// <summary>
        /// Ends the progress, writes the log (when errors occurred and logging is on) and shows the
        /// outcome (unless messages are off): success, or the number of problems and the log file.
        /// </summary>
        public void Finish(Autodesk.Map.IM.Forms.Application application, string genModuleName)
        {
            progress?.Dispose();
            progress = null;

            string logFilePath = null;
            if (writeLog && errors.Count > 0)
            {
                logFilePath = Path.Combine(Path.GetTempPath(), LogFileName);
                File.WriteAllLines(logFilePath, new[] { string.Format(Resources.MultiExeLogRunInformation, genModuleName, DateTime.Now) }.Concat(errors));
            }

            if (!showMessage)
            {
                return;
            }

            if (errors.Count == 0)
            {
                application.MessageBox(Resources.genRunFuncSuccess, genModuleName, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            var message = string.Format(Resources.genRunFuncWithCountProblems, errors.Count) + Environment.NewLine + string.Join(Environment.NewLine, errors);
            if (logFilePath != null)
            {
                message += Environment.NewLine + logFilePath;
            }
            application.MessageBox(message, genModuleName, System.Windows.Forms.MessageBoxIcon.Warning);
        }

        public void Dispose()
        {
            progress?.Dispose();
            progress = null;
        }
    }
}
