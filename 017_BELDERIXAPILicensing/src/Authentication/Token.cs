using Microsoft.Win32;
using System;
using BELDERIX.API.Licensing.Authentication.Responses;
using BELDERIX.API.Licensing.Date;

namespace BELDERIX.API.Licensing.Authentication
{
    /// <summary>
    /// Holds the sign-in tokens. They persist as string values under a subkey of HKEY_CURRENT_USER,
    /// with expirations written through DateConverter.
    /// </summary>
    public class Token
    {
        private const string SCOPEREGVALUENAME = "Scope";
        private const string USERIDREGVALUENAME = "UserId";

        private const string ACCESSTOKENREGVALUENAME = "AccessToken";
        private const string ACCESSTOKENEXPIRATIONREGVALUENAME = "AccessTokenExpiration";

        private const string REFRESHTOKENREGVALUENAME = "RefreshToken";
        private const string REFRESHTOKENEXPIRATIONREGVALUENAME = "RefreshTokenExpiration";


        public Token() { }

        public Token(PostResponseAuthorize postResponseAuthorize, string userId)
        {
            AccessToken = postResponseAuthorize.AccessToken;
            AccessTokenExpiration = postResponseAuthorize.AccessTokenExpiration;
            RefreshToken = postResponseAuthorize.RefreshToken;
            RefreshTokenExpiration = postResponseAuthorize.RefreshTokenExpiration;
            UserId = userId;
        }

        public string AccessToken { get; set; }
        public DateTime AccessTokenExpiration { get; set; }
        public string RefreshToken { get; set; }
        public DateTime RefreshTokenExpiration { get; set; }
        /// <summary>
        /// Load assigns null here when the registry value is missing, so the empty-string default
        /// only holds until Load runs.
        /// </summary>
        public string UserId { get; set; } = string.Empty;
        public string Scope { get; set; } = string.Empty;

        /// <summary>
        /// Will reset the access token and resets AccessTokenExpiration to DateTime.MinValue
        /// </summary>
        public void ResetAccessToken()
        {
            AccessToken = string.Empty;
            AccessTokenExpiration = DateTime.MinValue;
        }

        /// <summary>
        /// Will reset both the access and refresh tokens and reset expiration to DateTime.MinValue
        /// </summary>
        public void ResetAllTokens()
        {
            AccessToken = string.Empty;
            AccessTokenExpiration = DateTime.MinValue;
            RefreshToken = string.Empty;
            RefreshTokenExpiration = DateTime.MinValue;
        }

        /// <summary>
        /// Returns true if the current time is at or past the token expiration time plus the supplied margin
        /// </summary>
        /// <param name="marginMs">
        /// Optional number of milliseconds to add to the expiration time.
        /// </param>
        public bool AccessTokenIsExpired(int marginMs = 0)
        {
            // Compares local DateTime.Now with the expiration plus the margin. With expiration
            // 12:00:00 and marginMs 5000, this reports expired from 12:00:05. With -30000 it
            // reports expired from 11:59:30. AddMilliseconds throws ArgumentOutOfRangeException if
            // a negative margin pushes a reset (MinValue) expiration below DateTime.MinValue.
            return DateTime.Now >= AccessTokenExpiration.AddMilliseconds(marginMs);
        }

        /// <summary>
        /// Returns true if the current time is at or past the token expiration time plus the supplied margin
        /// </summary>
        /// <param name="marginMs">
        /// Optional number of milliseconds to add to the expiration time.
        /// </param>
        public bool RefreshTokenIsExpired(int marginMs = 0)
        {
            // Same rule as AccessTokenIsExpired, including the exception when a negative margin is
            // used on a reset expiration.
            return DateTime.Now >= RefreshTokenExpiration.AddMilliseconds(marginMs);
        }

        /// <summary>
        /// Save all relevant properties to the @see System.Microsoft.Win32.Registry
        /// </summary>
        public void Save(string tokenRegSubKey)
        {
            RegistryKey registryKey = CreateOrGetSubKey(tokenRegSubKey);

            // RegistryKey.SetValue throws ArgumentNullException for a null value, so both tokens
            // must be non-null before saving. A null UserId or Scope is saved as an empty string.
            registryKey.SetValue(USERIDREGVALUENAME, UserId ?? string.Empty);
            registryKey.SetValue(SCOPEREGVALUENAME, Scope ?? string.Empty);

            registryKey.SetValue(ACCESSTOKENREGVALUENAME, AccessToken);
            WriteDateTimeToReg(registryKey, ACCESSTOKENEXPIRATIONREGVALUENAME, AccessTokenExpiration);

            registryKey.SetValue(REFRESHTOKENREGVALUENAME, RefreshToken);
            WriteDateTimeToReg(registryKey, REFRESHTOKENEXPIRATIONREGVALUENAME, RefreshTokenExpiration);
        }

        /// <summary>
        /// Load all relevant properties from the @see System.Microsoft.Win32.Registry
        /// </summary>
        public bool Load(string tokenRegSubKey)
        {
            // Any failure returns false. Properties assigned before the failing read keep their
            // new values, so the object can be partly loaded.
            try
            {                
                // CreateSubKey creates the key if it is absent. A first Load therefore succeeds,
                // with null strings and MinValue expirations.
                var registryKey = CreateOrGetSubKey(tokenRegSubKey);
                // The "as string" cast yields null for a missing value or one of another registry
                // type.
                UserId = registryKey.GetValue(USERIDREGVALUENAME) as string;
                Scope = registryKey.GetValue(SCOPEREGVALUENAME) as string;
                AccessToken = registryKey.GetValue(ACCESSTOKENREGVALUENAME) as string;
                // A missing or unparsable date becomes DateTime.MinValue, so the token reads as
                // expired.
                AccessTokenExpiration = GetDateTimeFromReg(registryKey, ACCESSTOKENEXPIRATIONREGVALUENAME) ?? DateTime.MinValue;
                RefreshToken = registryKey.GetValue(REFRESHTOKENREGVALUENAME) as string;
                RefreshTokenExpiration = GetDateTimeFromReg(registryKey, REFRESHTOKENEXPIRATIONREGVALUENAME) ?? DateTime.MinValue;
            }
            catch
            {
                return false;
            }

            return true;
        }

        private static void WriteDateTimeToReg(RegistryKey regSubKey, string keyValueName, DateTime? dateTime)
        {  
            if (dateTime == null)
            {
                return;
            }

            string val = DateConverter.GetDateTimeString((DateTime)dateTime);
            regSubKey.SetValue(keyValueName, val);
        }

        private static DateTime? GetDateTimeFromReg(RegistryKey regSubKey, string keyValueName)
        {
            string strDateTime = regSubKey.GetValue(keyValueName) as string;
            if (string.IsNullOrEmpty(strDateTime))
            {
                return null;
            }
        
            bool success = DateConverter.GetDateTimeFromDateTimeString(strDateTime, out DateTime dateVal);
        
            if (success)
            {
                return dateVal;
            }
        
            return null;
        }   

        /// <summary>
        /// Returns a combined key / value name like "Root\Subkey\Value"
        /// </summary>
        private static string CombineKeyValueName(string keyName, string valueName)
        {
            return (keyName + '\\' + valueName);
        }

        /// <summary>
        /// Creates or if exists opens a registry key for read write access
        /// </summary>
        private static RegistryKey CreateOrGetSubKey(string subkey)
        { 
            // Opens the subkey under HKEY_CURRENT_USER with read/write access to the whole
            // subtree, creating it when missing.
            return Registry.CurrentUser.CreateSubKey(subkey, RegistryKeyPermissionCheck.ReadWriteSubTree);
        }
     
    }
}
