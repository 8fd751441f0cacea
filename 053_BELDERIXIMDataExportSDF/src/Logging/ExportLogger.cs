/*
 * Wraps a file logger that writes a header when the object is built and a footer on Dispose. It
 * offers error, warning and info helpers, some of which prefix the feature id.
 * GetTaskEndMessageToDisplay sums up whether errors or warnings were logged. The standard dispose
 * pattern makes the finalizer only mark the object as disposed, while Dispose also releases the
 * inner logger.
 */
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.Data.Export.SDF.Properties;
using System;

namespace BELDERIX.IM.Data.Export.SDF.Logging
{
    public class ExportLogger : IDisposable
    {
        private CustomerFriendlyLogger logger;
        private bool isDisposed;

        public ExportLogger(string logFilePath, string documentName)
        {
            this.InitLogger(logFilePath, documentName);
        }

        ~ExportLogger()
        {
            this.Dispose(false);
        }

        private void InitLogger(string logFilePath, string documentName)
        {
            // The header is written at once, so every log starts with the module name and the
            // document name.
            logger = new CustomerFriendlyLogger(FileLogger.Create(logFilePath, false), true);
            logger.WriteHeader(Resources.genModulName, documentName);
        }

        internal void WriteTime()
        {
            this.logger.WriteTime();
        }

        /// <summary>
        /// Gives the combined message when both kinds were logged, one specific message when only
        /// one kind was, and an empty string when there were none.
        /// </summary>
        internal string GetTaskEndMessageToDisplay()
        {
            if (this.logger.HasErrors && this.logger.HasWarnings)
            {
                return Resources.ExportFinishedWithErrorsAndWarnings;
            }
            else if (this.logger.HasErrors)
            {
                return Resources.ExportFinishedWithErrors;
            }
            else if (this.logger.HasWarnings)
            {
                return Resources.ExportFinishedWithWarnings;
            }
            else
            {
                return string.Empty;
            }
        }

        internal void Error(string message)
        {
            this.logger.WriteError(message);
        }

        internal void Error(long fid, string message)
        {
            // For example, fid 42 and message "x" give "FID 42 - x".
            this.Error(string.Format("FID {0} - {1}", fid.ToString(), message));
        }

        internal void ConvertGeometryError(long fid)
        {
            this.Error(fid, Resources.LoggerGeomertryConversionError);
        }

        internal void Warning(string message)
        {
            this.logger.WriteWarning(message);
        }

        internal void Warning(long fid, string message)
        {
            this.Warning("FID " + fid.ToString() + " - " + message);
        }

        internal void Info(string message)
        {
            this.logger.WriteInformation(message);
        }

        internal void InfoExportNameBegin(string exportName)
        {
            this.Info(string.Format(Resources.ExportControllerBeginExportLogInfo, exportName));
        }

        internal void InfoExportNameEnd(int featureCount)
        {
            this.Info(string.Format(Resources.ExportControllerEndExportLogInfo, featureCount.ToString()));
        }

        /// <summary>
        /// The footer must be written before Dispose(true) runs, because DisposeLogger sets the
        /// inner logger to null.
        /// </summary>
        public void Dispose()
        {
            logger.WriteFooter();
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The isDisposed flag is set first so repeat calls return early. Only the explicit path
        /// releases the inner logger, while the finalizer path leaves managed objects alone.
        /// </summary>
        private void Dispose(bool isDisposing)
        {
            if (this.isDisposed)
            {
                // already disposed
                return;
            }

            this.isDisposed = true;

            // Dispose resources that need to be explicitly disposed
            if (isDisposing)
            {
                this.DisposeLogger();
            }
        }

        /// <summary>
        /// The null check allows a call after the inner logger has already been released.
        /// </summary>
        private void DisposeLogger()
        {
            if (logger != null)
            {
                this.logger.Dispose();
                this.logger = null;
            }
        }
    }
}
