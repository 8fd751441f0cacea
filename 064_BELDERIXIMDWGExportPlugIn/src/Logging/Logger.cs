/*
 * Writes a timestamped log file for the DWG export into the system temp directory. Every message
 * passes through a CustomerFriendlyLogger that wraps a FileLogger over a single StreamWriter, and
 * that wrapper also records whether errors or warnings were written. The constructor opens the
 * file and writes a header with the document name. The Write methods add the local time and
 * forward to the wrapper. Dispose writes the footer, flushes, and then releases the three writers
 * from the outermost inward.
 */
using BELDERIX.API.Core.Logging;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.DWG.Export.PlugIn.Properties;
using System;
using System.IO;

namespace BELDERIX.IM.DWG.Export.PlugIn.Logging
{
    public class Logger : ILogger, IDisposable
    {
        /// <summary>
        /// custLogger writes into fileLogger, which writes into writer. All three are created
        /// together in Init and released together in Dispose.
        /// </summary>
        private CustomerFriendlyLogger custLogger;
        private FileLogger fileLogger;

        private StreamWriter writer;
        private bool isDisposed = false;

        public string Filename { get; private set; }
        public string Directory { get; private set; }
        /// <summary>
        /// Combined on each read, so it always reflects the current Directory and Filename.
        /// </summary>
        public string Path => System.IO.Path.Combine(Directory, Filename);

        public bool HasErrors() => custLogger.HasErrors;
        public bool HasWarnings() => custLogger.HasWarnings;

        public Logger(Document document)
        {
            // Init must run before the header is written, because it creates custLogger.
            Init();
            custLogger.WriteHeader(Resources.genModulName, document.Name);
        }

        private void Init()
        {
            // The name carries the local time down to the second only.
            Filename = CreateFileName();
            Directory = System.IO.Path.GetTempPath();

            // The temp path normally exists already. The directory is created only if it is
            // missing.
            if (!System.IO.Directory.Exists(Directory))
            {
                System.IO.Directory.CreateDirectory(Directory);
            }
            
            // StreamWriter opened with a path creates the file, or overwrites it if it already
            // exists.
            writer = new StreamWriter(System.IO.Path.Combine(Directory, Filename));
            fileLogger = new FileLogger(writer, Filename, true);
            custLogger = new CustomerFriendlyLogger(fileLogger, true);
        }

        private static string CreateFileName()
        {
            return string.Format("{0:yyyyMMddHHmmss}_DWG_Export.log", DateTime.Now);
        }

        public void WriteInfoHeader(string message)
        {
            custLogger.WriteLine("============================================" + message + "============================================");
        }

        public void WriteInformation(string message)
        {
            // Each entry is prefixed with the time as dd.MM.yyyy HH:mm:ss and a space, followed by
            // the message.
            custLogger.WriteInformation(string.Format("{0:dd.MM.yyyy HH:mm:ss} {1}", DateTime.Now, message));
        }
        public void WriteLine(string message)
        {
            custLogger.WriteLine(string.Format("{0:dd.MM.yyyy HH:mm:ss} {1}", DateTime.Now, message));
        }
        public void WriteWarning(string message)
        {
            custLogger.WriteWarning(string.Format("{0:dd.MM.yyyy HH:mm:ss} {1}", DateTime.Now, message));
        }
        public void WriteError(string message)
        {
            custLogger.WriteError(string.Format("{0:dd.MM.yyyy HH:mm:ss} {1}", DateTime.Now, message));
        }

        public void WriteHeader()
        {
            custLogger.WriteHeader("BELDERIX.IM.CH.OI.Data.Sync", string.Empty);
        }

        public void WriteFooter()
        {
            custLogger.WriteFooter();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposed)
            {
                return;
            }

            // The flag is set before any cleanup, so a repeated call returns at once even if one
            // of the disposals below throws.
            isDisposed = true;

            if (isDisposing)
            {
                // The footer goes out while the streams are still open. The flush makes sure
                // buffered text reaches the file before the wrappers are disposed.
                custLogger?.WriteFooter();

                writer?.Flush();

                custLogger?.Dispose();
                custLogger = null;

                fileLogger?.Dispose();
                fileLogger = null;

                writer?.Dispose();
                writer = null;
            }
        }

        ~Logger()
        {
            // The finalizer passes false, so managed writers are not touched from the finalizer
            // thread.
            Dispose(false);
        }        
    }
}
