/*
 * Thrown when a boolean value cannot be converted; it carries the message only.
 */
using System;

namespace BELDERIX.IM.CH.TbDisplayTools.Settings.Exceptions
{
    public class BooleanCouldNotBeConvertedException : Exception
    {
        public BooleanCouldNotBeConvertedException(string message)
            : base(message)
        {
        }
    }
}
