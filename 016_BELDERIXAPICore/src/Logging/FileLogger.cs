using System;
using System.IO;

namespace BELDERIX.API.Core.Logging
{
    /// <summary>
    /// Writes each message as one line of a text file, prefixed with its level.
    /// </summary>
    public sealed class FileLogger : ILogger
    {
        private readonly StreamWriter writer;

        public FileLogger(StreamWriter writer, string path, bool autoFlush)
        {
            this.writer = writer;
            this.Path = path;
            this.writer.AutoFlush = autoFlush;
        }

        public string Path { get; }

        /// <summary>
        /// Opens the file at path, appending to it or replacing it.
        /// </summary>
        public static FileLogger Create(string path, bool append)
        {
            return new FileLogger(new StreamWriter(path, append), path, true);
        }

        public void WriteInformation(string message) => writer.WriteLine("INFO    " + message);

        public void WriteWarning(string message) => writer.WriteLine("WARNING " + message);

        public void WriteError(string message) => writer.WriteLine("ERROR   " + message);

        public void WriteLine(string message) => writer.WriteLine(message);

        public void Dispose()
        {
            writer.Dispose();
        }
    }
}
