/*
 * Prints ILogger messages to the console, showing warnings in dark yellow and errors in dark red;
 * Dispose is empty because the class holds no fields.
 */
using BELDERIX.API.Core.Logging;
using System;

namespace BELDERIX.IM.DORVIVIO.BOXtools.Batch
{
    internal sealed class ConsoleLogger : ILogger, IDisposable
    {

        public void Dispose()
        {
        }

        public void WriteInformation(string message)
        {
            Console.WriteLine(message);
        }

        public void WriteWarning(string message)
        {
            WriteLineColorful(message, ConsoleColor.DarkYellow);
        }

        public void WriteError(string message)
        {
            WriteLineColorful(message, ConsoleColor.DarkRed);
        }

        public void WriteLine(string message)
        {
            Console.WriteLine(message);
        }


        /// <summary>
        /// The previous foreground colour is restored after the line, so later plain output keeps
        /// the console's own colour.
        /// </summary>
        private void WriteLineColorful(string message, ConsoleColor newForegroundColor)
        {
            ConsoleColor oldForegroundColor = Console.ForegroundColor;
            Console.ForegroundColor = newForegroundColor;
            Console.WriteLine(message);
            Console.ForegroundColor = oldForegroundColor;
        }
    }
}
