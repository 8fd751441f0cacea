/*
 * Keeps the fixed attribute name, date format and OID filter used by the VSA KEK 2020 import,
 * exposed as read-only properties.
 */
namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020
{
    internal static class Constants
    {
        private const string OIDATTRIBUTENAME = "ILI2_OID";
        private const string DATETIMEFORMAT = "yyyyMMdd";
        /// <summary>
        /// Filter clause that keeps only rows whose ILI2_OID is neither null nor empty.
        /// </summary>
        private const string FILTEROIDNOTNULLOREMPTY = "ILI2_OID is not null and ILI2_OID <> ''";

        internal static string OidAttributeName => OIDATTRIBUTENAME;
        internal static string DateTimeFormat => DATETIMEFORMAT;
        internal static string FilterOidNotNullOrEmpty => FILTEROIDNOTNULLOREMPTY;
    }
}
