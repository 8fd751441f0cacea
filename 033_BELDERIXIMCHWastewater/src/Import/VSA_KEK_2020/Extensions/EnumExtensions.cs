using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.Wastewater.Properties;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Features;
using System;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Extensions
{
    /// <summary>
    /// Extensions for enums
    /// </summary>
    internal static class EnumExtensions
    {
        /// <summary>
        /// Extension method to convert an enum to a bool
        /// </summary>
        /// <typeparam name="EnumType">Type of the enum</typeparam>
        /// <param name="boolEnum">enum value</param>
        /// <param name="attributeName">name of the used attribute</param>
        /// <param name="objectName">name of the object (for logging purpose)</param>
        /// <param name="tid">TID of the object (for logging purpose)</param>
        /// <param name="logger">ILogger</param>
        /// <returns>bool or null if not convertable</returns>
        internal static bool? ToNullableBool<EnumType>(this EnumType boolEnum, string attributeName, string objectName, string tid, ILogger logger)
        {
            // The enum member name is compared, not its numeric value.
            string value = boolEnum.ToString();

            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            // Only "ja" and "nein" are accepted, compared without regard to case under the current
            // culture.
            if (string.Equals(value, "ja", StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }

            if (string.Equals(value, "nein", StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }

            // Any other member is logged as an error and leaves the attribute empty instead of
            // guessing a value.
            logger.WriteError(string.Format(Resources.VSAKEKImport_LogErrorConvertingToBool, value, objectName, attributeName, tid));
            return null;
        }

        /// <summary>
        /// Extension method to convert an enum to a long (domain value)
        /// </summary>
        /// <typeparam name="EnumType">Type of the enum</typeparam>
        /// <param name="value">enum value</param>
        /// <param name="attributeName">name of the used attribute</param>
        /// <param name="domain">domain that should be used</param>
        /// <param name="objectName">name of the object (for logging purpose)</param>
        /// <param name="tid">TID of the object (for logging purpose)</param>
        /// <param name="connection">TBConnection</param>
        /// <param name="logger">ILogger</param>
        /// <returns>long or null if not convertable</returns>
        internal static long? ToDomainValue<EnumType>(this EnumType value, string attributeName, FeaturesDomainReader.FDomain domain, string objectName, string tid, TBConnection connection, ILogger logger)
        {
            // Domain lookup goes by the enum member name as text, so member names must match the
            // domain entries.
            return value.ToString().ToDomainValue(attributeName, domain, objectName, tid, connection, logger);
        }
    }
}
