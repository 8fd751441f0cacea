using BELDERIX.IM.Data.Transfer.Core.Enums;
using System;
using System.IO;

namespace BELDERIX.IM.Data.Transfer.Core.Logging
{
    /// <summary>
    /// Writes the log file of one transfer run into the user's temp folder and counts the warnings
    /// and errors written. It must be disposed to write the footer and close the file.
    /// </summary>
    public sealed class Logger : IDisposable
    {
        private StreamWriter writer;
        private int errors;
        private int warnings;

        public Logger(TransferType transferType, string moduleName)
        {
            Path = System.IO.Path.GetTempPath();
            // For example, a merge started at 14:05:09 on the 3rd of March 2024 logs to
            // "20240303140509_Merge.log".
            Filename = string.Format("{0:yyyyMMddHHmmss}_{1}.log", DateTime.Now, transferType);
            writer = new StreamWriter(GetLogFilePath(), true) { AutoFlush = true };
            writer.WriteLine("============================================ {0} ============================================", moduleName);
        }

        /// <summary>The folder of the log file.</summary>
        public string Path { get; }

        public string Filename { get; }

        public string GetLogFilePath()
        {
            return System.IO.Path.Combine(Path, Filename);
        }

        public bool HasErrors()
        {
            return errors > 0;
        }

        public bool HasWarnings()
        {
            return warnings > 0;
        }

        public void WriteInfoHeader(string message)
        {
            writer.WriteLine();
            writer.WriteLine("---------- {0} ----------", message);
        }

        public void WriteInfo(string message)
        {
            Write("INFO    ", message);
        }

        public void WriteWarning(string message)
        {
            warnings++;
            Write("WARNING ", message);
        }

        public void WriteError(string message)
        {
            errors++;
            Write("ERROR   ", message);
        }

        public void WriteCommit()
        {
            Write("COMMIT  ", string.Empty);
        }

        public void WriteRollBack()
        {
            Write("ROLLBACK", string.Empty);
        }

        private void Write(string level, string message)
        {
            writer.WriteLine(string.Format("{0:dd.MM.yyyy HH:mm:ss} {1} {2}", DateTime.Now, level, message));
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
