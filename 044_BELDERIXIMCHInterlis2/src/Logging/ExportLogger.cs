/*
 * Wraps a CustomerFriendlyLogger that writes one export run to a file. The constructor creates the
 * logger and writes a header, the methods write errors, warnings and information (some with an FID
 * prefix, some with message templates from resources), and Dispose writes a footer and then
 * releases the logger. GetTaskEndMessageToDisplay sums up the run from whether any errors or
 * warnings were logged. The logger field is null after disposal, so the logging methods can only
 * be used before Dispose.
 */
using System;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.Interlis2.Properties;

namespace BELDERIX.IM.CH.Interlis2.Logging
{
    internal class ExportLogger : IDisposable
    {
        private CustomerFriendlyLogger logger;
        private bool isDisposed = false;

        public ExportLogger(string logFilePath, string documentName)
        {
            InitLogger(logFilePath, documentName);
        }

        /// <summary>
        /// The finalizer calls Dispose(false), which writes no footer and does not touch the
        /// logger.
        /// </summary>
        ~ExportLogger()
        {
            Dispose(false);
        }

        #region logging methodes

        private void InitLogger(string logFilePath, string documentName)
        {
            logger = new CustomerFriendlyLogger(FileLogger.Create(logFilePath, false), true);
            logger.WriteHeader("Interlis 2 - Export", documentName);
        }

        internal void WriteTime()
        {
            logger.WriteTime();
        }

        /// <summary>
        /// Example: with both errors and warnings logged, the combined message is returned. With
        /// neither logged, an empty string is returned.
        /// </summary>
        internal string GetTaskEndMessageToDisplay()
        {
            if (logger.HasErrors && logger.HasWarnings)
                return Resources.ExportFinishedWithErrorsAndWarnings;
            else if (logger.HasErrors)
                return Resources.ExportFinishedWithErrors;
            else if (logger.HasWarnings)
                return Resources.ExportFinishedWithWarnings;
            else
                return String.Empty;
        }

        internal void Error(string message)
        {
            logger.WriteError(message);
        }

        /// <summary>
        /// Example: fid 12 and "missing" are written as "FID 12 - missing".
        /// </summary>
        internal void Error(long fid, string message)
        {
            Error(string.Format("FID {0} - {1}", fid.ToString() , message));
        }

        internal void Warning(string message)
        {
            logger.WriteWarning(message);
        }

        internal void Warning(long fid, string message)
        {
            Warning(String.Format("FID {0} - {1}", fid.ToString(), message));
        }

        internal void Info(string message)
        {
            logger.WriteInformation(message);
        }

        internal void InfoHeadersection(string sender)
        {
            Info(String.Format(Resources.ExportLogMessageHeadersection, sender));
        }

        internal void InfoModel(string modelName)
        {
            Info(String.Format(Resources.ExportLogMessageModel, modelName));
        }

        internal void InfoDatasection()
        {
            Info(Resources.ExportLogMessageDatasection);
        }

        internal void InfoTopic(string topicName, string topicBID)
        {
            Info(String.Format(Resources.ExportLogMessageTopic, topicName, topicBID));
        }

        internal void InfoClass(string className)
        {
            Info(String.Format(Resources.ExportLogMessageClass, className));
        }

        /// <summary>
        /// Logs an error about a required attribute, with the attribute name placed into the
        /// resource template and the FID prefix added.
        /// </summary>
        internal void ErrorNotOptional(long fid, string attrName)
        {
            Error(fid, String.Format(Resources.ExportLogErrorValueNotOptional, attrName));
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            // The footer must be written before Dispose(true), because that call disposes the
            // logger and sets it to null.
            logger.WriteFooter();
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The isDisposed flag makes repeated calls do nothing. The finalizer path (false) only
        /// sets the flag and leaves the logger object alone.
        /// </summary>
        private void Dispose(bool isDisposing)
        {
            if (isDisposed)
                return;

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

        #endregion
    }
}
