/*
 * Wraps a customer-friendly file logger for the Interlis 2 export. Construction writes a header
 * with the document name. The Error, Warning and Info methods forward messages, optionally
 * prefixed with a feature id, and Dispose writes a footer and then releases the inner logger.
 * After the run, GetTaskEndMessageToDisplay picks a closing message based on whether errors or
 * warnings were logged.
 */
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.Interlis2.Properties;
using System;


namespace BELDERIX.IM.CH.Interlis2Export.Logging
{
    internal class ExportLogger : IDisposable
    {
        private CustomerFriendlyLogger logger;
        /// <summary>
        /// Set on the first Dispose(bool) call so the release steps run only once.
        /// </summary>
        private bool isDisposed;
        public ExportLogger(string logFilePath, string documentName)
        {
            InitLogger(logFilePath, documentName);
        }

        /// <summary>
        /// The finalizer path only marks the object disposed; it neither writes the footer nor
        /// touches the inner logger.
        /// </summary>
        ~ExportLogger(){ Dispose(false); }

        private void InitLogger(string logFilePath, string documentName)
        {
            logger = new CustomerFriendlyLogger(FileLogger.Create(logFilePath, false), true);
            logger.WriteHeader("Interlis 2 - Export", documentName);
        }

        internal void WriteTime()
        {
            logger.WriteTime();
        }

        internal string GetTaskEndMessageToDisplay()
        {
            // The case with both errors and warnings is tested first, because each single flag is
            // also true in that case; an empty string means neither was logged.
            if (this.logger.HasErrors && this.logger.HasWarnings) return Resources.ExportFinishedWithErrorsAndWarnings;
            else if (this.logger.HasErrors) return Resources.ExportFinishedWithErrors;
            else if (this.logger.HasWarnings) return Resources.ExportFinishedWithWarnings;

            return string.Empty;
        }

        // Error
        internal void Error(string message)
        {
            this.logger.WriteError(message);
        }

        internal void Error(long fid, string message)
        {
            // For fid 42 and message "x" this logs "FID 42 - x".
            Error(string.Format("FID {0} - {1}", fid.ToString(), message));
        }

        // Warning
        internal void Warning(string message)
        {
            this.logger.WriteWarning(message);
        }

        internal void Warning(long fid, string message)
        {
            Warning(string.Format("FID {0} - {1}", fid.ToString(), message));
        }

        // Info
        internal void Info(string message)
        {
            this.logger.WriteInformation(message);
        }

        internal void InfoHeadersection(string sender)
        {
            Info(string.Format(Resources.ExportLogMessageHeadersection, sender));
        }

        internal void InfoModel(string modelName)
        {
            Info(string.Format(Resources.ExportLogMessageModel, modelName));
        }

        internal void InfoDatasection()
        {
            Info(Resources.ExportLogMessageDatasection);
        }

        internal void InfoTopic(string topicName, string topicBID)
        {
            Info(string.Format(Resources.ExportLogMessageTopic, topicName, topicBID));
        }

        internal void InfoClass(string className)
        {
            Info(string.Format(Resources.ExportLogMessageClass, className));
        }

        /// <summary>
        /// Logged as an error carrying the feature id, with the attribute name filled into the
        /// resource text.
        /// </summary>
        internal void ErrorNotOptional(long fid, string attrName)
        {
            Error(fid, string.Format(Resources.ExportLogErrorValueNotOptional, attrName));
        }

        #region IDisposable-Implementation
        public void Dispose()
        {
            // The footer is written before the inner logger is disposed, while it can still write.
            logger.WriteFooter();

            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool isDisposing)
        {
            if (this.isDisposed) return;
            this.isDisposed = true;

            if (isDisposing) DisposeLogger();
        }

        private void DisposeLogger()
        {
            if (this.logger != null)
            {
                this.logger.Dispose();
                this.logger = null;
            }
        }
        #endregion
    }
}
