/*
 * Writes each message straight to a file as its own line, opening and closing the file on every
 * call so no handle stays open between writes; all three severities end in WriteLine.
 */
using BELDERIX.API.Core.Logging;
using System;
using System.IO;
using System.Threading;

namespace BELDERIX.API.Licensing.Logging;

internal class ImmediateFileLogger : ILogger
{
    private readonly string fullFilename;
    private readonly Random random = new Random();

    internal ImmediateFileLogger(string fullFilename, bool append = true)
    {
        // With append false, an existing file is removed up front; a failed delete is ignored, and
        // later lines are added to the old content.
        if (!append && File.Exists(fullFilename))
        {
            try { File.Delete(fullFilename); }
            catch { }
        }
        this.fullFilename = fullFilename;
    }

    public void WriteInformation(string message)
    {
        WriteLine(message);
    }

    public void WriteWarning(string message)
    {
        WriteLine(message);
    }

    public void WriteError(string message)
    {
        WriteLine(message);
    }

    public void WriteLine(string message)
    {
        // Makes up to three attempts, each failure followed by a random pause of 0 to 99 ms; if
        // all three fail, the message is dropped and no error reaches the caller.
        for (int i = 0; i < 3; i++)
        {
            try
            {
                File.AppendAllLines(fullFilename, new string[] { message });
            }
            catch
            {
                Thread.Sleep(random.Next(100));
                continue;
            }
            break;
        }
    }

    public void Dispose()
    { }
}
