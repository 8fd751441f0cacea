/*
 * Logging contract with one method per severity plus a plain WriteLine, disposable like any
 * IDisposable.
 */
using System;

namespace BELDERIX.IM.CH.AVGBS.Converter.Logging
{
    public interface ILogger : IDisposable
    {
        void WriteInformation(string message);
        void WriteWarning(string message);
        void WriteError(string message);
        void WriteLine(string message);
    }
}
