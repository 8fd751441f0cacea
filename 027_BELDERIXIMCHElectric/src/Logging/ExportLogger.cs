using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.Electric.Properties;
using System;

namespace BELDERIX.IM.CH.Electric.Logging
{
    /// <summary>
    /// Class, to log all the export informations and errors.
    /// </summary>
    public class ExportLogger : IDisposable
    {
        // Fields.
        private CustomerFriendlyLogger logger;
        private bool isDisposed = false;

        /// <summary>
        /// Constructor of the <see cref="ExportLogger"/> class.
        /// </summary>
        /// <param name="logFilePath">The file path where the log should be written on.</param>
        /// <param name="documentName">The document name, which should be exported.</param>
        public ExportLogger(string logFilePath, string documentName)
        {
            InitLogger(logFilePath, documentName);
        }

        /// <summary>
        /// Destructor for the <see cref="ExportLogger"/> class
        /// </summary>
        ~ExportLogger()
        {
            Dispose(false);
        }

        #region Initializer (private)

        // Initialize the logger instance.
        private void InitLogger(string logFilePath, string documentName)
        {
            logger = new CustomerFriendlyLogger(FileLogger.Create(logFilePath, false), true);
            // The header is written as soon as the logger is created, so it comes before every
            // other entry.
            logger.WriteHeader(Resources.genModulName, documentName);
        }

        #endregion
        #region Internal Methods

        /// <summary>
        /// Writes the current time as information.
        /// </summary>
        internal void WriteTime()
        {
            logger.WriteTime();
        }

        /// <summary>
        /// Returns the information, about the ending of the export task.
        /// </summary>
        /// <returns>A string, containing the information what was happened in the export task.</returns>
        internal string GetTaskEndMessageToDisplay()
        {
            // The combined case must be checked first; otherwise the errors-only branch would
            // return before warnings are considered.
            if (logger.HasErrors && logger.HasWarnings)
                return Resources.ExportFinishedWithErrorsAndWarnings;

            if (logger.HasErrors)
                return Resources.ExportFinishedWithErrors;

            if (logger.HasWarnings)
                return Resources.ExportFinishedWithWarnings;

            // An empty string means the export logged neither errors nor warnings.
            return string.Empty;
        }

        #region Error Logging

        /// <summary>
        /// Writes an error to the log.
        /// </summary>
        /// <param name="message">The message, which should be logged.</param>
        internal void Error(string message)
        {
            logger.WriteError(message);
        }

        /// <summary>
        /// Writes an error to the log, with the added information about the FID.
        /// </summary>
        /// <param name="fid">The FID (key) of the feature, which has the error.</param>
        /// <param name="message">The error message, which should be logged.</param>
        internal void Error(long fid, string message)
        {
            // Builds the FID prefix; for example, fid 42 and message "x" give "FID 42 - x".
            Error($@"FID {fid.ToString()} - {message}");
        }

        /// <summary>
        /// Writes an error to the log, that for a feature with a specific fid, the geometry was not found.
        /// </summary>
        /// <param name="fid">The FID (key) of the feature, which has the error.</param>
        internal void ErrorGeomNotFound(long fid)
        {
            Error(fid, Resources.ExportLoggerErrorFeatureWithoutGeometry);
        }

        #endregion
        #region Warning Logging

        /// <summary>
        /// Writes a warning to the log.
        /// </summary>
        internal void Warning(string message)
        {
            logger.WriteWarning(message);
        }


        /// <summary>
        /// Writes a warning with the same "FID &lt;fid&gt; - &lt;message&gt;" prefix that the error
        /// overload uses.
        /// </summary>
        internal void Warning(long fid, string message)
        {
            Warning("FID " + fid.ToString() + " - " + message);
        }

        #endregion
        #region Info Logging

        /// <summary>
        /// Writes an information to the log.
        /// </summary>
        /// <param name="message">The message, which should be logged.</param>
        internal void Info(string message)
        {
            logger.WriteInformation(message);
        }

        /// <summary>
        /// Writes an information to the log, that for a feature class the export has begin.
        /// </summary>
        /// <param name="featureClassName">The name of the feature class, whose the export begins.</param>
        internal void InfoExportNameBegin(string featureClassName)
        {
            Info(string.Format(Resources.ExportLoggerBeginExportLogInfo, featureClassName));
        }

        /// <summary>
        /// Writes an information to the log, that for a feature class the export has finished.
        /// </summary>
        /// <param name="featureCount">The feature count, which where exported.</param>
        internal void InfoExportNameEnd(int featureCount)
        {
            Info(string.Format(Resources.ExportLoggerEndExportLogInfo, featureCount.ToString()));
        }

        #endregion
    
        #endregion

        #region IDisposable Methods

        /// <summary>
        /// Diposes and cleans up all used resources and datasources of the ExportLogger.
        /// </summary>
        public void Dispose()
        {
            // The footer is written before the logger is released. After the first Dispose the
            // logger is null, so a repeated Dispose writes no second footer.
            logger?.WriteFooter();
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region IDisposable Support (private)

        // This code added to correctly implement the disposable pattern.
        private void Dispose(bool isDisposing)
        {
            if (isDisposed)
                return;

            // The flag is set before any cleanup, so a repeated or re-entrant call returns at the
            // check above.
            isDisposed = true;

            // The inner logger is released only on an explicit Dispose. When called from the
            // finalizer it is left alone, and no footer is written on that path.
            if (isDisposing)
            {
                #region Free Managed Resources

                DisposeLogger();

                #endregion
            }
        }

        // Disposes the internal managed logger instance.
        private void DisposeLogger()
        {
            if (logger != null)
            {
                logger.Dispose();
                // Clearing the reference lets later null checks, such as the footer call in
                // Dispose, skip the released logger.
                logger = null;
            }
        }

        #endregion
        #endregion
    }
}
