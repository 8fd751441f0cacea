/*
 * Adapts a log4net ILog to the ILogger interface and forwards every call to it. Warnings and
 * errors are also kept in WarningsAndErrors, in call order, so they can be read after a run.
 */
using System;
using System.Collections.Generic;
using BELDERIX.API.Core.Logging;
using log4net;

namespace BELDERIX.IM.CH.LandCH.Import.Locality.Logger
{
    internal sealed class LogWrapper : ILogger, IDisposable
    {
        private ILog logger;
        internal List<string> WarningsAndErrors { get; private set; }

        public LogWrapper(ILog logger)
        {
            this.logger = logger;
            WarningsAndErrors = new List<string>();
        }

        public void WriteError(string message)
        {
            logger.Error(message);
            WarningsAndErrors.Add(message);
        }
        /// <summary>
        /// Information and plain lines both go to the Info level and are not collected.
        /// </summary>
        public void WriteInformation(string message)
        {
            logger.Info(message);
        }

        public void WriteLine(string message)
        {
            logger.Info(message);
        }

        public void WriteWarning(string message)
        {
            logger.Warn(message);
            WarningsAndErrors.Add(message);
        }

        /// <summary>
        /// Does nothing, and the wrapped log4net logger is left untouched.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
