/*
 * Logging contract with one method per severity plus a plain line writer. Because it extends
 * IDisposable, loggers should be disposed when done.
 */
using System;

namespace BELDERIX.API.Core.Logging
{
	public interface ILogger : IDisposable
	{
		void WriteInformation(string message);
		void WriteWarning(string message);
		void WriteError(string message);
		void WriteLine(string message);
	}
}
