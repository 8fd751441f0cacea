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
        private readonly DateTime started = DateTime.Now;
        private StreamWriter writer;
        private bool hasErrors;
        private bool hasWarnings;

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
            hasErrors = true;
            Write("ERROR  ", message);
        }

        public void WriteWarning(string message)
        {
            hasWarnings = true;
            Write("WARNING", message);
        }

        public void WriteInfo(string message)
        {
            Write("INFO   ", message);
        }

        /// <summary>
        /// An info line set apart from the lines around it, e.g. the start of a step.
        /// </summary>
        public void WriteInfoHeader(string message)
        {
            Write("INFO   ", string.Format("---------- {0} ----------", message));
        }

        /// <summary>
        /// The time passed since the logger was created, e.g. "Elapsed 00:01:05".
        /// </summary>
        public void WriteTime()
        {
            Write("INFO   ", string.Format("Elapsed {0:hh\\:mm\\:ss}", DateTime.Now - started));
        }

        /// <summary>
        /// Writes the text as it is, without time or level.
        /// </summary>
        public void WriteLine(string text)
        {
            writer.WriteLine(text);
        }

        public bool HasErrors()
        {
            return hasErrors;
        }

        public bool HasWarnings()
        {
            return hasWarnings;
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
