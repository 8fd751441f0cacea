using BELDERIX.IM.Data.Tools.Core.Workflow;
using System;
using System.IO;

namespace BELDERIX.IM.Data.Tools.Core.Logging
{
    /// <summary>
    /// Writes the log file of one data job into the user's temp folder; debug lines are written
    /// only for an extended log. It must be disposed to write the footer and close the file.
    /// </summary>
    public sealed class Logger : IDisposable
    {
        private readonly string logFilePath;
        private readonly bool extendedLog;
        private StreamWriter writer;

        public Logger(WorkflowType workflowType, string moduleName, bool extendedLog)
        {
            this.extendedLog = extendedLog;
            // For example, an import started at 14:05:09 on the 3rd of March 2024 logs to
            // "20240303140509_Import.log".
            logFilePath = Path.Combine(Path.GetTempPath(), string.Format("{0:yyyyMMddHHmmss}_{1}.log", DateTime.Now, workflowType));
            writer = new StreamWriter(logFilePath) { AutoFlush = true };
            writer.WriteLine("============================================ {0} ============================================", moduleName);
        }

        public string GetLogFilePath()
        {
            return logFilePath;
        }

        public void WriteDebug(string message)
        {
            if (extendedLog)
            {
                Write("DEBUG  ", message);
            }
        }

        public void WriteError(string message)
        {
            Write("ERROR  ", message);
        }

        private void Write(string level, string message)
        {
            writer.WriteLine(string.Format("{0:dd.MM.yyyy HH:mm:ss} {1}{2}", DateTime.Now, level, message));
        }

        public void Dispose()
        {
            if (writer == null)
            {
                return;
            }
            writer.WriteLine("============================================ {0:dd.MM.yyyy HH:mm:ss} ============================================", DateTime.Now);
            writer.Dispose();
            writer = null;
        }
    }
}
