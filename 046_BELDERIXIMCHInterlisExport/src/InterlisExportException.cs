using System;
using System.Runtime.Serialization;
using Autodesk.Map.IM.Exception;
using JetBrains.Annotations;

namespace BELDERIX.IM.CH.InterlisExport
{
    /// <summary>
    /// Represents the base exception for all exceptions of the InterlisExport namespace.
    /// </summary>
    [Serializable]
    public abstract class InterlisExportException : IMException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InterlisExportException" /> class.
        /// </summary>
        protected InterlisExportException()
            : base("")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InterlisExportException" /> class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for this exception.</param>
        protected InterlisExportException([NotNull] string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InterlisExportException" /> class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for this exception.</param>
        /// <param name="innerException">The exception that is the cause of this exception.</param>
        protected InterlisExportException([NotNull] string message, [CanBeNull] Exception innerException)
            : base(message, innerException, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InterlisExportException" /> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo" /> that holds the serialized object data.</param>
        /// <param name="context">The <see cref="StreamingContext" /> that contains contextual information about the source or destination.</param>
        protected InterlisExportException([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Represents an error occurred when the interlis export configuration is invalid.
    /// </summary>
    [Serializable]
    public sealed class InvalidConfigurationException : InterlisExportException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidConfigurationException" /> class.
        /// </summary>
        /// <param name="message">The text message to display.</param>
        /// <param name="innerException">The exception that is the cause of this exception.</param>
        public InvalidConfigurationException([NotNull] string message, [CanBeNull] Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidConfigurationException" /> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo" /> that holds the serialized object data.</param>
        /// <param name="context">The <see cref="StreamingContext" /> that contains contextual information about the source or destination.</param>
        private InvalidConfigurationException([NotNull] SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets the response value of this exception by which it is to be fixed.
        /// </summary>
        /// <returns>
        /// The fixed response value used in methods such as HandledIMException.LogToApplication or SafeExecutionAttribute.DefaultOnException.
        /// </returns>
        /// <remarks>The InvalidConfigurationException is always fixable.</remarks>
        protected override Response? FixedResponse
        {
            // Retry marks this exception as one the user can correct by fixing the configuration
            // and running the export again.
            get { return Response.Retry; }
        }
    }
}
