using System;
using System.Linq;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Settings.Exceptions
{
  /// <summary>
  /// Exception gets thrown when a boolean-type setting could not be read from the databse and the value had to be changed to the default value.
  /// Could only be thrown when the settings format is changed
  /// </summary>
  public class BooleanCouldNotBeConvertedException : Exception
  {
    /// <summary>
    /// Sole constructor.
    /// Creates a new exception with the passed message.
    /// </summary>
    /// <param name="message">Messagestring which will be provided via the message property.</param>
    public BooleanCouldNotBeConvertedException(string message)
      : base(message)
    {
    }
  }
}
