/*
 * Thrown when a setting already exists; it carries the message only.
 */
using System;

namespace BELDERIX.IM.CH.TbDisplayTools.Settings.Exceptions
{
    public class SettingAlreadyExistsException : Exception
    {
        public SettingAlreadyExistsException(string message)
            : base(message)
        {
        }
    }
}
