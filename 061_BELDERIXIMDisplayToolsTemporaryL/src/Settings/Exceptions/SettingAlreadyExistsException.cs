using System;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Settings.Exceptions
{
  /// <summary>
  /// Will be thrown when a setting already exists in the database
  /// </summary>
  public class SettingAlreadyExistsException : Exception
  {
    /// <summary>
    /// Sole constructor.
    /// Creates a new exception with the passed message.
    /// </summary>
    /// <param name="message">Messagestring which will be provided via the message property.</param>
    public SettingAlreadyExistsException(string message)
      : base(message)
    {
    }
  }
}
