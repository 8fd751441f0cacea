using System;
using Autodesk.Map.IM.Exception;
using BELDERIX.IM.CH.InterlisExport.Properties;
using JetBrains.Annotations;

namespace BELDERIX.IM.CH.InterlisExport
{
    /// <summary>
    /// Base for any event triggering during the export.
    /// </summary>
    public abstract class ItfExportEventArgs : EventArgs
    {
        private readonly string message;

        /// <summary>
        /// Initializes a new instance of the <see cref="ItfExportEventArgs"/> class.
        /// </summary>
        /// <param name="message">The message to be logged; can be <b>null</b>.</param>
        protected ItfExportEventArgs(string message)
        {
            // Null is allowed; listeners such as DefaultLog append it as an empty line.
            this.message = message;
        }

        /// <summary>
        /// Gets the message to be logged; can be <b>null</b>.
        /// </summary>
        public string Message
        {
            get { return message; }
        }
    }
}
