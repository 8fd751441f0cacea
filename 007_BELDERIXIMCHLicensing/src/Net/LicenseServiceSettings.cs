/*
 * Holds the license service endpoint, API key and proxy options. Create starts from defaults and
 * overlays values from the current user's registry key SOFTWARE\Belderix\LicenseService, using
 * appSettings as a fallback for the proxy keys. The key is opened, or created if absent, on every
 * call, so each activation attempt sees current values. SaveProxySettings, WriteSetting,
 * DeletePassword and Delete write back to that same key. The proxy password is stored encrypted
 * with SimplerAes and decrypted when read.
 */
namespace BELDERIX.IM.CH.Licensing.Net
{
    using System;
    using System.Configuration;
    using BELDERIX.API.Licensing.Security.Cryptography;
    using Microsoft.Win32;
    using System.Globalization;
    using System.Text;

    public sealed class LicenseServiceSettings
    {
        private const string HKCUGEOBOX = @"SOFTWARE\Belderix\";

        public string ServiceUri { get; set; }

        public string ApiKey { get; set; }

        public static LicenseServiceSettings Create()
        {
            RegistryKey licenseServiceSubKey = CreateOrGetLicenseServiceSubKey();

            // Defaults are built first, then each non-blank stored value replaces its default.
            // ApiKey and ProxyUri have no default-only rule: ApiKey is never overlaid, and
            // ProxyUri stays null unless a value is stored.
            return OverwriteWithRegistrySettings(licenseServiceSubKey, CreateDefault());
        }

        private static LicenseServiceSettings CreateDefault()
        {
            return new LicenseServiceSettings
            {
                ServiceUri = "https://register.licensing.example/register/v1/activate.php",
                ApiKey = "YOUR_API_KEY",
                ProxyEnabled = false,
                ProxyModuleName = "",
                ProxyUserName = "",
                ProxyPassword = "",
                ProxyCredentialsDomain = ""
            };
        }

        /// <summary>
        /// Plain password as string
        /// </summary>
        public string ProxyPassword { get; set; }

        /// <summary>
        /// Login user name of proxy 
        /// </summary>
        public string ProxyUserName { get; set; }

        /// <summary>
        /// Login user domain of proxy 
        /// </summary>
        public string ProxyCredentialsDomain { get; set; }

        /// <summary>
        /// Defines class to handle proxy
        /// </summary>
        public string ProxyModuleName { get; set; }

        public bool ProxyEnabled { get; set; }

        public bool ProxyRetryEnabled { get; set; } = true;

        private static RegistryKey CreateOrGetLicenseServiceSubKey()
        {
            // CreateSubKey opens the key writable, or creates it if absent. Calling Create
            // therefore leaves the key in place even when nothing has been saved.
            return Registry.CurrentUser.CreateSubKey(RegistryLicenseServiceSubKeyName(), RegistryKeyPermissionCheck.ReadWriteSubTree);
        }

        private static string RegistryLicenseServiceSubKeyName()
        {
            return HKCUGEOBOX + "LicenseService";
        }

        private static LicenseServiceSettings OverwriteWithRegistrySettings(RegistryKey licenseServiceSubKey, LicenseServiceSettings licenseServiceSettings)
        {
            if (licenseServiceSubKey == null)
            {
                return licenseServiceSettings;
            }

            // Uri is read only from the registry, with no appSettings fallback, unlike the proxy
            // keys below.
            SetNonEmptyValue(licenseServiceSubKey.GetValue("Uri") as string, registryValue => licenseServiceSettings.ServiceUri = registryValue);
            // Example: a stored "True" sets ProxyEnabled to true, while "yes" fails to parse and
            // keeps the current value, false.
            SetNonEmptyValue(ReadSetting(licenseServiceSubKey, GetProxyEnabledKeyName()), registryValue => licenseServiceSettings.ProxyEnabled = TryConvertToBoolean(registryValue, licenseServiceSettings.ProxyEnabled));
            SetNonEmptyValue(ReadSetting(licenseServiceSubKey, GetProxyRetryEnabledKeyName()), registryValue => licenseServiceSettings.ProxyRetryEnabled = TryConvertToBoolean(registryValue, licenseServiceSettings.ProxyRetryEnabled));
            SetNonEmptyValue(ReadSetting(licenseServiceSubKey, GetProxyModulenameKeyName()), registryValue => licenseServiceSettings.ProxyModuleName = registryValue);
            SetNonEmptyValue(ReadSetting(licenseServiceSubKey, GetProxyUsernameKeyName()), registryValue => licenseServiceSettings.ProxyUserName = registryValue);
            SetNonEmptyValue(ReadSetting(licenseServiceSubKey, GetProxyCredentialsDomainKeyName()), registryValue => licenseServiceSettings.ProxyCredentialsDomain = registryValue);
            // The password is decrypted on read. If decryption throws, the raw stored text is used
            // as the password.
            SetNonEmptyValue(ReadSetting(licenseServiceSubKey, GetProxyPasswordKeyName()), registryValue => licenseServiceSettings.ProxyPassword = Decrypt(registryValue));
            SetNonEmptyValue(ReadSetting(licenseServiceSubKey, GetProxyUriKeyName()), registryValue => licenseServiceSettings.ProxyUri = registryValue);
            return licenseServiceSettings;
        }

        /// <summary>
        /// Example: ("false", true) returns false; ("1", true) returns true, the default, because
        /// bool.TryParse rejects "1".
        /// </summary>
        private static bool TryConvertToBoolean(string registryValue, bool defaultValue)
        {
            bool result;
            if (!bool.TryParse(registryValue, out result))
            {
                return defaultValue;
            }

            return result;
        }

        public string ProxyUri { get; set; }

        private static string GetProxyPasswordKeyName()
        {
            return "ProxyPassword";
        }

        private static string GetProxyUsernameKeyName()
        {
            return "ProxyUser";
        }

        private static string GetProxyCredentialsDomainKeyName()
        {
            return "ProxyCredentialsDomain";
        }

        private static string GetProxyModulenameKeyName()
        {
            return "ProxyModulename";
        }

        private static string GetProxyEnabledKeyName()
        {
            return "ProxyEnabled";
        }

        private static string GetProxyRetryEnabledKeyName()
        {
            return "ProxyRetryEnabled";
        }

        private static string GetProxyUriKeyName()
        {
            return "ProxyUri";
        }

        /// <summary>
        /// A null or empty value deletes the entry instead of storing an empty string, without
        /// error if the entry is missing. Only a key named exactly "password" (any case) is
        /// encrypted here, so "ProxyPassword" is stored as given.
        /// </summary>
        public static void WriteSetting(string keyName, string settingValue)
        {
            keyName = keyName ?? "";
            RegistryKey rk = CreateOrGetLicenseServiceSubKey();

            if (string.IsNullOrEmpty(settingValue))
            {
                rk.DeleteValue(keyName, false);
                return;
            }

            switch (keyName.ToLowerInvariant())
            {
                case "password":
                    rk.SetValue(keyName, Encrypt(settingValue));
                    break;
                default:
                    rk.SetValue(keyName, settingValue);
                    break;
            }
        }

        private static string Encrypt(string settingValue)
        {
            if (string.IsNullOrEmpty(settingValue))
            {
                return settingValue;
            }

            SimplerAes simplerAes = CreateSimplerAes();
            return simplerAes.Encrypt(settingValue);
        }

        private static SimplerAes CreateSimplerAes()
        {
            return new SimplerAes(Encoding.Unicode.GetBytes("ENCRYPTION_KEY_PLACEHOLDER"));
        }

        /// <summary>
        /// Any failure returns the input unchanged, so a value stored without encryption is still
        /// usable as-is.
        /// </summary>
        private static string Decrypt(string settingValue)
        {
            try
            {
                if (string.IsNullOrEmpty(settingValue))
                {
                    return settingValue;
                }

                SimplerAes simplerAes = CreateSimplerAes();
                return simplerAes.Decrypt(settingValue);
            }
            catch
            {
                return settingValue;
            }
        }

        private static string ReadSetting(RegistryKey licenseServiceSubKey, string settingName)
        {
            // The registry value wins. A missing or non-string registry value (for example a
            // DWORD) falls back to appSettings.
            return (licenseServiceSubKey.GetValue(settingName) as string) ?? ConfigurationManager.AppSettings[settingName];
        }

        private static void SetNonEmptyValue(string keyValue, Action<string> applyValueAction)
        {
            // Null, empty and whitespace-only values are skipped, so the current default stays.
            if (!string.IsNullOrWhiteSpace(keyValue))
            {
                applyValueAction(keyValue);
            }
        }

        public void SaveProxySettings()
        {
            // Encrypted first because WriteSetting's own encryption only matches the key name
            // "password". Booleans are written as "True" or "False", which TryConvertToBoolean
            // reads back. Empty strings delete entries, so a later Create falls back to defaults
            // or appSettings.
            WriteSetting(GetProxyPasswordKeyName(), Encrypt(ProxyPassword));
            WriteSetting(GetProxyCredentialsDomainKeyName(), ProxyCredentialsDomain);
            WriteSetting(GetProxyUsernameKeyName(), ProxyUserName);
            WriteSetting(GetProxyUriKeyName(), ProxyUri);
            WriteSetting(GetProxyEnabledKeyName(), ProxyEnabled.ToString(CultureInfo.InvariantCulture));
            WriteSetting(GetProxyRetryEnabledKeyName(), ProxyRetryEnabled.ToString(CultureInfo.InvariantCulture));
            WriteSetting(GetProxyModulenameKeyName(), ProxyModuleName);
        }

        public void Delete()
        {
            // Passing false means no exception is thrown when the key does not exist. The next
            // Create recreates the key, empty.
            Registry.CurrentUser.DeleteSubKey(RegistryLicenseServiceSubKeyName(), false);
        }

        public void DeletePassword()
        {
            // An empty value makes WriteSetting delete the entry, so the next read falls back to
            // appSettings or the empty default.
            WriteSetting(GetProxyPasswordKeyName(), string.Empty);
        }
    }
}
