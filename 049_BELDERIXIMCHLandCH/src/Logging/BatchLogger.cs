using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.LandCH.Properties;
using System;

namespace BELDERIX.IM.CH.LandCH.Logging
{
    /// <summary>
    /// Provides the ability to log messages while working with batch export
    /// </summary>
    internal sealed class BatchLogger : IDisposable
    {
        #region Fields

        CustomerFriendlyLogger logger;
        private bool isDisposed;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the BatchLogger class.
        /// </summary>
        /// <param name="logFilePath">The log file path</param>
        /// <param name="documentName">Name of the file to be checked</param>
        public BatchLogger(string logFilePath, string documentName)
        {
            InitLogger(logFilePath, documentName);
        }

        /// <summary>
        /// Ensures that resources owned by an instance of this
        /// class are disposed before this instance gets out of scope.
        /// </summary>
        ~BatchLogger()
        {
            Dispose(false);
        }

        private void InitLogger(string logFilePath, string documentName)
        {
            // The log file is opened and gets its header as soon as the logger is created.
            logger = new CustomerFriendlyLogger(FileLogger.Create(logFilePath, false), true);

            logger.WriteHeader(Resources.genModulName, documentName);
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Writes the current time to the log
        /// </summary>
        internal void WriteTime()
        {
            logger.WriteTime();
        }

        /// <summary>
        /// Returns a finish message containing information about ongoing status
        /// </summary>
        /// <returns></returns>
        internal string GetTaskEndMessageToDisplay()
        {
            // Errors and warnings together get their own message; an empty string means neither
            // was logged.
            if (logger.HasErrors && logger.HasWarnings)
            {
                return Resources.BatchLoggerFinishedWithErrorsAndWarnings;
            }
            
            if (logger.HasErrors)
            {
                return Resources.BatchLoggerExportFinishedWithErrors;
            }
            
            if (logger.HasWarnings)
            {
                return Resources.BatchLoggerExportFinishedWithWarnings;
            }

            return string.Empty;
        }

        #endregion Public Methods

        #region Custom logging methods/functions

        /// <summary>
        /// Logs an error message
        /// </summary>
        /// <param name="message"></param>
        internal void Error(string message)
        {
            logger.WriteError(message);
        }

        internal void Error(long fid, string message)
        {
            this.Error(string.Format("FID {0} - {1}", fid.ToString(), message));
        }

        /// <summary>
        /// Logs a warning message
        /// </summary>
        /// <param name="message"></param>
        internal void Warning(string message)
        {
            logger.WriteWarning(message);
        }

        internal void Warning(long fid, string message)
        {
            this.Warning("FID " + fid.ToString() + " - " + message);
        }

        /// <summary>
        /// Logs an information message
        /// </summary>
        /// <param name="message"></param>
        internal void Info(string message)
        {
            logger.WriteInformation(message);
        }

        /// <summary>
        /// Logs the process of checking the name of the file to be checked beginning.
        /// </summary>
        /// <param name="exportName"></param>
        internal void InfoCheckNameBegin(string exportName)
        {
            this.Info(string.Format(Resources.BatchLoggerInfoCheckFeatureClassNameBegin, exportName));
        }

        /// <summary>
        /// Logs the process of checking the name of the file to be checked ending.
        /// </summary>
        /// <param name="featureCount"></param>
        internal void InfoCheckNameEnd(int featureCount)
        {
            this.Info(string.Format(Resources.BatchLoggerInfoCheckNameEnd, featureCount.ToString()));
        }

        #endregion Custom logging methods/functions

        #region Disposing

        /// <summary>
        /// Releases all resources used by this class.
        /// </summary>
        public void Dispose()
        {
            // The footer is written before the first dispose only; the finalizer writes no footer
            // and does not dispose the inner logger.
            if (!isDisposed)
            {
                logger.WriteFooter();
            }
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool isDisposing)
        {
            if (isDisposed == true)
            {
                return;
            }

            // Set before releasing so a second Dispose does not release again.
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

        #endregion Disposing
    }
}
