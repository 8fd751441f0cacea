/*
 * Exception type with only a parameterless constructor and no extra data.
 */
using System;

namespace BELDERIX.IM.DWG.Export.Common.Exceptions
{
    class ConfigurationException: Exception
        { 
        public ConfigurationException() 
        { 
        }
    }
}
