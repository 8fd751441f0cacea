using System;

namespace BELDERIX.IM.Data.Transfer.Core.Exceptions
{
    /// <summary>
    /// Thrown when a copy has no identifier in its history table.
    /// </summary>
    public class GuidSettingNotSetException : Exception
    {
        public GuidSettingNotSetException(string message)
            : base(message)
        {
        }
    }
}
