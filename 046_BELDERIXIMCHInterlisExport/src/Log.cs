using System;
using System.IO;
using System.Text;
using Autodesk.Map.IM.Exception;
using BELDERIX.IM.CH.InterlisExport.Properties;
using JetBrains.Annotations;

namespace BELDERIX.IM.CH.InterlisExport
{
    /// <summary>
    /// Some kind of log created or received by an ItfExport.
    /// </summary>
    public abstract class Log
    {
        /// <summary>
        /// Gets a value indicating whether this log has errors.
        /// </summary>
        public abstract bool HasErrors { get; }

        /// <summary>
        /// Builds a log string describing the current state of this log.
        /// </summary>
        /// <returns>A log string.</returns>
        [NotNull]
        public abstract string BuildLogString();
        
        /// <summary>
        /// Builds a log string describing the current state of this log and writes it to a file.
        /// </summary>
        /// <param name="path">The path to the file to write to.</param>
        /// <exception cref="ArgumentNullException"><paramref name="path" /> is <see langword="null" />.</exception>
        [BlameCallerForException(typeof(ArgumentNullException))]
        public virtual void LogToFile([NotNull] string path)
        {
            string logString = BuildLogString();
            LogToFile(path, logString);
        }

        /// <summary>
        /// Writes a given string to a file.
        /// </summary>
        /// <param name="path">The path to the file to write to.</param>
        /// <param name="logString">A log string derived from this log.</param>
        /// <exception cref="ArgumentNullException"><paramref name="path" /> is <see langword="null" />.</exception>
        public virtual void LogToFile([NotNull] string path, [NotNull] string logString)
        {
            // An empty path is rejected with the same exception as a null one.
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }

            // False overwrites any existing file instead of appending, so each run leaves only the
            // latest log.
            using (var writer = new StreamWriter(path, false, Encoding.UTF8))
            {
                writer.Write(logString);
                writer.Flush();
            }
        }
    }
}
