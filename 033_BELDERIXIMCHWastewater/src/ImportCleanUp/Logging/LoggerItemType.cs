/*
 * Four kinds of log item, with fixed integer values from zero to three.
 */
using System;

namespace BELDERIX.IM.CH.Wastewater.ImportCleanUp.Logging
{
    public enum LoggerItemType
    {
        Information = 0,
        Warning = 1,
        Error = 2,
        Exception = 3
    }
}
