/*
 * Wraps a file-backed CustomerFriendlyLogger for one export run. The constructor writes a header
 * with the module name and document name. The internal methods pass errors, warnings and info
 * lines on to that logger, and the FID overloads put the feature id in front of the text.
 * GetTaskEndMessageToDisplay turns the logger's error and warning flags into a closing summary.
 * Dispose writes the footer and releases the logger, so no logging call may follow it.
 */
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.Data.Export.Excel.Properties;
using System;

namespace BELDERIX.IM.Data.Export.Excel.Logging
{
    /// <summary>
    /// The export logger
    /// </summary>
    /// <seealso cref="System.IDisposable" />
    public class ExportLogger : IDisposable
    {
        /// <summary>
        /// Created in the constructor and set to null again by DisposeLogger.
        /// </summary>
        CustomerFriendlyLogger logger;

        private bool isDisposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportLogger"/> class.
        /// </summary>
        /// <param name="logFilePath">The log file path.</param>
        /// <param name="documentName">Name of the document.</param>
        public ExportLogger(string logFilePath, string documentName)
        {
            InitLogger(logFilePath, documentName);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="ExportLogger"/> class.
        /// </summary>
        ~ExportLogger()
        {
            // The finalizer passes false, so only the disposed flag is set and the wrapped logger
            // is left alone.
            Dispose(false);
        }
        private void InitLogger(string logFilePath, string documentName)
        {
            logger = new CustomerFriendlyLogger(FileLogger.Create(logFilePath, false), true);

            //Write Header
            logger.WriteHeader(Resources.genModulName, documentName);
        }

        /// <summary>
        /// Writes the time.
        /// </summary>
        internal void WriteTime()
        {
            logger.WriteTime();
        }

        /// <summary>
        /// Gets the task end message to display.
        /// </summary>
        /// <returns></returns>
        internal string GetTaskEndMessageToDisplay()
        {
            // The combined case must be tested first, because otherwise the single-flag branches
            // would return before it. With both flags set, the result is the errors-and-warnings
            // text; with neither set, it is an empty string.
            if (logger.HasErrors && logger.HasWarnings)
            {
                return Resources.ExportFinishedWithErrorsAndWarnings;
            }

            if (logger.HasErrors)
            {
                return Resources.ExportFinishedWithErrors;
            }

            if (logger.HasWarnings)
            {
                return Resources.ExportFinishedWithWarnings;
            }

            return string.Empty;
        }

        internal void Error(string message)
        {
            logger.WriteError(message);
        }

        internal void Error(Int64 fid, string message)
        {
            // For example, fid 42 and message "bad value" are logged as "FID 42 - bad value".
            Error(String.Format("FID {0} - {1}", fid.ToString(), message));
        }

        internal void GeomConvertError(Int64 fid)
        {
            Error(fid, Resources.GeomertryConversionError);
        }

        internal void GeomConvertWithoutZValueError(Int64 fid)
        {
            Error(fid, Resources.GeomertryConversionError);
        }

        internal void Warning(string message)
        {
            logger.WriteWarning(message);
        }

        internal void Warning(Int64 fid, string message)
        {
            // Builds the same "FID n - message" shape as the Error overload.
            Warning("FID " + fid.ToString() + " - " + message);
        }

        internal void Info(string message)
        {
            logger.WriteInformation(message);
        }

        internal void InfoExportNameBegin(string exportName)
        {
            Info(String.Format(Resources.ExportControllerBeginExportLogInfo, exportName));
        }

        internal void InfoExportNameEnd(int featureCount)
        {
            // The feature count is converted to text and placed into the end-of-export template.
            Info(String.Format(Resources.ExportControllerEndExportLogInfo, featureCount.ToString()));
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // The footer must be written before Dispose(true), because that call disposes the
            // logger and sets the field to null.
            logger.WriteFooter();
            Dispose(true);
            // Explicit disposal has already released the logger, so the finalizer is no longer
            // needed.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool isDisposing)
        {
            // The flag makes a second Dispose(bool) call do nothing.
            if (isDisposed)
            {
                return;
            }

            isDisposed = true;

            if (isDisposing)
            {
                DisposeLogger();
            }
        }

        private void DisposeLogger()
        {
            if (logger != null)
            {
                logger.Dispose();
                logger = null;
            }
        }
    }
}
