using log4net;
using System;

namespace BELDERIX.IM.CH.Wastewater.Logging
{
    /// <summary>
    /// This class is a wrapper to use log4net as a BELDERIX.API.Core.Logging.ILogger implementation.
    /// </summary>
    internal sealed class LogWrapper : BELDERIX.API.Core.Logging.ILogger, IDisposable
    {
        #region LogWrapper constructor and Fields

        /// <summary>
        /// The log4net logger is stored as given and is not checked for null, so a null argument
        /// fails on the first write.
        /// </summary>
        public LogWrapper(ILog log4netLogger)
        {
            logger = log4netLogger;
        }

        private ILog logger;

        #endregion

        #region implicit ILogger interface implementation
        /// <summary>
        /// Write error message to the log
        /// </summary>
        /// <param name="message">message</param>
        public void WriteError(string message)
        {
            logger.Error(message);
        }

        /// <summary>
        /// Write info message to the log
        /// </summary>
        /// <param name="message">message</param>
        public void WriteInformation(string message)
        {
            logger.Info(message);
        }

        /// <summary>
        /// Write info message to the log
        /// </summary>
        /// <param name="message">message</param>
        public void WriteLine(string message)
        {
            // WriteLine has no level of its own and is logged at Info level, just like
            // WriteInformation.
            logger.Info(message);
        }

        /// <summary>
        /// Write warning message to the log
        /// </summary>
        /// <param name="message">message</param>
        public void WriteWarning(string message)
        {
            logger.Warn(message);
        }
        #endregion

        #region Implicit IDispose implementation

        /// <summary>
        /// The log4net logger is not owned by the wrapper, so there is nothing to release here.
        /// </summary>
        public void Dispose()
        {
            return;
        }
        #endregion
    }
}
