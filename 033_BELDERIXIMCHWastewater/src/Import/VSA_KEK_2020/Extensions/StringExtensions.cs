using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.Wastewater.Properties;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Features;
using System;
using System.Globalization;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Extensions
{
    /// <summary>
    /// Extensions for string
    /// </summary>
    internal static class StringExtensions
    {
        /// <summary>
        /// Extension method to convert a string to a DateTime value
        /// </summary>
        /// <param name="dateTimeString">string to convert</param>
        /// <param name="attributeName">name of the used attribute</param>
        /// <param name="objectName">name of the object (for logging purpose)</param>
        /// <param name="tid">TID of the object (for logging purpose)</param>
        /// <param name="logger">ILogger</param>
        /// <returns>DateTime or MinValue if not convertable</returns>
        internal static DateTime ToDateTime(this string dateTimeString, string attributeName, string objectName, string tid, ILogger logger)
        {
            // Only the exact format in Constants.DateTimeFormat is accepted, read with the
            // invariant culture so the parse does not depend on the machine's regional settings.
            if (!DateTime.TryParseExact(dateTimeString, Constants.DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dateTrime))
            {
                // A null or empty string also fails here and is logged, unlike in the other
                // converters.
                logger.WriteError(string.Format(Resources.VSAKEKImport_LogErrorConvertingToDateTime, dateTimeString, objectName, attributeName, tid));
                // DateTime.MinValue marks a failed parse; callers have to treat it as "no date",
                // since the return type is not nullable.
                return DateTime.MinValue;
            }

            return dateTrime;
        }

        /// <summary>
        /// Extension method to convert a string to a nullable int
        /// </summary>
        /// <param name="intString">string to convert</param>
        /// <param name="attributeName">name of the used attribute</param>
        /// <param name="objectName">name of the object (for logging purpose)</param>
        /// <param name="tid">TID of the object (for logging purpose)</param>
        /// <param name="logger">ILogger</param>
        /// <returns>int or null if not convertable</returns>
        internal static int? ToNullableInt(this string intString, string attributeName, string objectName, string tid, ILogger logger)
        {
            // Null or empty input means the value is absent and is not logged.
            if (string.IsNullOrEmpty(intString))
            {
                return null;
            }

            // Parsing uses the current culture; text out of the int range, such as "3000000000",
            // fails and is logged.
            if (!int.TryParse(intString, out var intValue))
            {
                logger.WriteError(string.Format(Resources.VSAKEKImport_LogErrorConvertingToInt, intString, objectName, attributeName, tid));
                return null;
            }

            return intValue;
        }

        /// <summary>
        /// Extension method to convert a string to a long (domain value)
        /// </summary>
        /// <param name="value">enum value</param>
        /// <param name="attributeName">name of the used attribute</param>
        /// <param name="domain">domain that should be used</param>
        /// <param name="objectName">name of the object (for logging purpose)</param>
        /// <param name="tid">TID of the object (for logging purpose)</param>
        /// <param name="connection">TBConnection</param>
        /// <param name="logger">ILogger</param>
        /// <returns>long or null if not convertable</returns>
        internal static long? ToDomainValue(this string value, string attributeName, FeaturesDomainReader.FDomain domain, string objectName, string tid, TBConnection connection, ILogger logger)
        {
            // An absent value yields null without an error, unlike an unknown one.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            // A new reader is created for every call, so each conversion does its own domain
            // lookup.
            var featuresDomainReader = new FeaturesDomainReader();
            var dnDomainValue = featuresDomainReader.GetDomainValue(domain, value, connection, logger);
            if (dnDomainValue == null)
            {
                // An unknown domain entry is logged but still returns null, so the attribute stays
                // empty and the import goes on.
                logger.WriteError(string.Format(Resources.VSAKEKImport_LogErrorConvertingToDomainValue, domain.ToString(), value, objectName, attributeName, tid));
            }
            return dnDomainValue;
        }
    }
}
