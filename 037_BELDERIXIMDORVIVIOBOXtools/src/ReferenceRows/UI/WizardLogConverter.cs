/*
 * Bridges log4net to a wizard page. Code that logs through this LogImpl reaches the private
 * Forwarder, which formats each event and hands it to the AddLogMessage callback, along with a
 * message type derived from the level. The converter and the forwarder reference each other, so
 * the forwarder can read a callback that is set later. While no callback is set, messages are
 * dropped.
 */
using System;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using log4net;
using log4net.Core;
using log4net.Repository;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.UI
{
  /// <summary>
  /// A logger that passes each message on to a wizard page's log, as a message of the kind its
  /// level names.
  /// </summary>
  internal sealed class WizardLogConverter : LogImpl
  {
    internal delegate void AddLogMge(string message, LogMessageType type);

    internal AddLogMge AddLogMessage { get; set; }

    internal WizardLogConverter() : this(new Forwarder())
    {
    }

    /// <summary>
    /// The forwarder has to exist before base() receives it, so the back reference can only be set
    /// here, once the base constructor has run.
    /// </summary>
    private WizardLogConverter(Forwarder forwarder) : base(forwarder)
    {
      forwarder.Converter = this;
    }

    /// <summary>
    /// Thresholds are checked from the highest down: Fatal maps to Error, Warn to Warning, Info to
    /// Information, and anything below Info, such as Debug, to Debug.
    /// </summary>
    private static LogMessageType ToMessageType(Level level)
    {
      if (level >= Level.Error)
      {
        return LogMessageType.Error;
      }
      if (level >= Level.Warn)
      {
        return LogMessageType.Warning;
      }
      return level >= Level.Info ? LogMessageType.Information : LogMessageType.Debug;
    }

    private sealed class Forwarder : ILogger
    {
      internal WizardLogConverter Converter { get; set; }

      public string Name => nameof(WizardLogConverter);

      public ILoggerRepository Repository { get; } = LogManager.GetRepository(typeof(WizardLogConverter).Assembly);

      public void Log(Type callerStackBoundaryDeclaringType, Level level, object message, Exception exception)
      {
        // With an exception, only its Message is appended, not its stack trace.
        Converter.AddLogMessage?.Invoke(exception == null ? Convert.ToString(message) : $"{message} {exception.Message}", ToMessageType(level));
      }

      public void Log(LoggingEvent logEvent) => Log(null, logEvent.Level, logEvent.MessageObject, logEvent.ExceptionObject);

      /// <summary>
      /// Every level is enabled, so LogImpl forwards Debug too.
      /// </summary>
      public bool IsEnabledFor(Level level) => true;
    }
  }
}
