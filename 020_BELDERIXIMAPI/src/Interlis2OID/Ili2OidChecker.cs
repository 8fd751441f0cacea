using System;
using Autodesk.Map.IM.Settings;

namespace BELDERIX.IM.API.Interlis2OID
{
    /// <summary>
    /// Reads the INTERLIS 2 OID settings of a document (type and prefix) and checks the prefix.
    /// </summary>
    public sealed class Ili2OidChecker
    {
        /// <summary>
        /// Settings theme and keys, shared with the OID option page that writes them.
        /// </summary>
        public const string SettingsThema = "BELDERIX.Interlis2.OID";
        public const string SettingsKeyOidType = "OidType";
        public const string SettingsKeyOidPrefix = "OidPrefix";

        /// <summary>
        /// A standard OID prefix has this many characters and starts with the country code "CH".
        /// </summary>
        public const int PrefixLength = 8;
        private const string COUNTRYPREFIX = "CH";

        /// <summary>
        /// False when the settings cannot be read, name an unknown OID type, or hold a standard OID
        /// type whose prefix fails <see cref="CheckPrefix"/>. A missing type gives
        /// <see cref="OidType.None"/>.
        /// </summary>
        public bool GetAndCheckOidTypeAndPrefix(SettingsBase settings, out OidType oidType, out string prefix)
        {
            oidType = OidType.None;
            prefix = string.Empty;
            try
            {
                var typeText = settings.ReadString(SettingsThema, SettingsKeyOidType, Dependency.ALL);
                prefix = settings.ReadString(SettingsThema, SettingsKeyOidPrefix, Dependency.ALL) ?? string.Empty;
                if (!string.IsNullOrEmpty(typeText) && !Enum.TryParse(typeText, out oidType))
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return oidType != OidType.STANDARDOID || CheckPrefix(prefix) == TypeCheckPrefix.isOK;
        }

        /// <summary>
        /// Checks a standard OID prefix, e.g. "CH1234AB" is fine and "DE1234AB" is no Swiss one.
        /// </summary>
        public TypeCheckPrefix CheckPrefix(string prefix)
        {
            if (string.IsNullOrEmpty(prefix))
            {
                return TypeCheckPrefix.NonePrefix;
            }

            if (prefix.Length < PrefixLength)
            {
                return TypeCheckPrefix.ToShort;
            }

            if (prefix.Length > PrefixLength)
            {
                return TypeCheckPrefix.ToLong;
            }

            return prefix.StartsWith(COUNTRYPREFIX, StringComparison.Ordinal) ? TypeCheckPrefix.isOK : TypeCheckPrefix.NoneCH;
        }
    }
}
