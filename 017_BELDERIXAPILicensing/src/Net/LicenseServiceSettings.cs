/*
 * Builds service settings from built-in defaults overlaid with values from a per-user registry
 * key. Each name missing from the registry falls back to the application's appSettings. Only
 * non-blank values override, unparsable booleans keep their current value, and the proxy password
 * is decrypted on read. WriteSetting and SaveProxySettings write single values back and delete a
 * value when it is empty, while Delete removes the whole key.
 */
namespace BELDERIX.API.Licensing.Net;

using Microsoft.Win32;
using global::System;
using global::System.Configuration;
using global::System.Globalization;
using global::System.Text;
using BELDERIX.API.Licensing.Security.Cryptography;
using BELDERIX.API.Licensing.Storage.Registry;

/// <summary>
/// Holds Service-Settings like url and Credentials for Proxys. Default proxysettings are empty, so there will be no proxy used.
/// </summary>
public sealed class LicenseServiceSettings
{
    /// <summary>
    /// Url of ServiceProvider
    /// </summary>
    public string UriAuthority { get; set; }
    /// <summary>
    /// Empty unless the UriV3Fallback setting supplies a value.
    /// </summary>
    public string UriAuthorityFallback { get; set; } = string.Empty;
    /// <summary>
    /// The private setter means only CreateDefault assigns it; the registry overlay has no entry
    /// for it.
    /// </summary>
    public string ApiKeyConnectionTest { get; private set; }


    #region Factory

    /// <summary>
    /// Factory method to retrieve an instance of LicenseServiceSettings. Useful for unittest to retrieve settings not stored in registry when running on testagent.
    /// </summary>
    /// <returns>Instance LicenseServiceSettings.</returns>
    public static LicenseServiceSettings Create()
    {
        // CreateSubKey creates the key when it is missing, so the overlay always has a key to read
        // from.
        RegistryKey licenseServiceSubKey = CreateOrGetLicenseServiceSubKey();
        LicenseServiceSettings defaultLicenseServiceSettings = CreateDefault();
        return OverwriteWithRegistrySettings(licenseServiceSubKey, defaultLicenseServiceSettings);
    }

    private static LicenseServiceSettings CreateDefault()
    {
        return new LicenseServiceSettings()
            {
                UriAuthority = "https://api.licenseserver.example/",
                ApiKeyConnectionTest = "YOUR_API_KEY",
                ProxyEnabled = false,
                ProxyModuleName = "",
                ProxyUserName = "",
                ProxyPassword = "",
                ProxyCredentialsDomain = ""
            };
    }

    #endregion
    #region Proxy-Settings

    public string ProxyPassword { get; set; }

    public string ProxyUserName { get; set; }

    public string ProxyCredentialsDomain { get; set; }

    public string ProxyModuleName { get; set; }

    public bool ProxyEnabled { get; set; }

    /// <summary>
    /// Defaults to true and is not set by CreateDefault, so only a parsable registry or config
    /// value can turn it off.
    /// </summary>
    public bool ProxyRetryEnabled { get; set; } = true;

    #endregion

    #region Registry
    private static RegistryKey CreateOrGetLicenseServiceSubKey()
    {
        return Registry.CurrentUser.CreateSubKey(RegistryLicenseServiceSubKeyName(), RegistryKeyPermissionCheck.ReadWriteSubTree);
    }

    private static string RegistryLicenseServiceSubKeyName()
    {
        return LicenseRegistryStorage.LicenseServiceSubKeyName;
    }

    private static LicenseServiceSettings OverwriteWithRegistrySettings(RegistryKey licenseServiceSubKey, LicenseServiceSettings licenseServiceSettings)
    {
        // Each setting below is applied only when its registry or config value is not blank.
        if (licenseServiceSubKey == null)
            return licenseServiceSettings;
        SetNonEmptyValue(ReadSetting(licenseServiceSubKey, GetApiUriAuthorityKeyName()), (registryValue) =>
        {
            licenseServiceSettings.UriAuthority = registryValue;
        });
        SetNonEmptyValue(ReadSetting(licenseServiceSubKey, GetApiUriAuthorityFallbackKeyName()), (registryValue) =>
        {
            licenseServiceSettings.UriAuthorityFallback = registryValue;
        });
        SetNonEmptyValue(ReadSetting(licenseServiceSubKey, GetProxyEnabledKeyName()), (registryValue) =>
        {
            // A value such as "yes" keeps the current false default; "True" or "false" parse in
            // any case.
            licenseServiceSettings.ProxyEnabled = TryConvertToBoolean(registryValue, licenseServiceSettings.ProxyEnabled);
        });
        SetNonEmptyValue(ReadSetting(licenseServiceSubKey, GetProxyRetryEnabledKeyName()), (registryValue) =>
        {
            licenseServiceSettings.ProxyRetryEnabled = TryConvertToBoolean(registryValue, licenseServiceSettings.ProxyRetryEnabled);
        });
        SetNonEmptyValue(ReadSetting(licenseServiceSubKey, GetProxyModulenameKeyName()), (registryValue) =>
        {
            licenseServiceSettings.ProxyModuleName = registryValue;
        });
        SetNonEmptyValue(ReadSetting(licenseServiceSubKey, GetProxyUsernameKeyName()), (registryValue) =>
        {
            licenseServiceSettings.ProxyUserName = registryValue;
        });
        SetNonEmptyValue(ReadSetting(licenseServiceSubKey, GetProxyCredentialsDomainKeyName()), (registryValue) =>
        {
            licenseServiceSettings.ProxyCredentialsDomain = registryValue;
        });
        SetNonEmptyValue(ReadSetting(licenseServiceSubKey, GetProxyPasswordKeyName()), (registryValue) =>
        {
            // Decrypt returns the stored text unchanged when decryption fails, so a plain-text
            // value is used as it is.
            licenseServiceSettings.ProxyPassword = Decrypt(registryValue);
        });
        SetNonEmptyValue(ReadSetting(licenseServiceSubKey, GetProxyUriKeyName()), (registryValue) =>
        {
            licenseServiceSettings.ProxyUri = registryValue;
        });
        return licenseServiceSettings;
    }

    private static bool TryConvertToBoolean(string registryValue, bool defaultValue)
    {
        bool outValue;
        if (!Boolean.TryParse(registryValue, out outValue))
            return defaultValue;
        return outValue;
    }

    #endregion

    #region Readvalues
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

    private static string GetApiUriAuthorityKeyName()
    {
        return "UriV3";
    }

    private static string GetApiUriAuthorityFallbackKeyName()
    {
        return "UriV3Fallback";
    }

    /// <summary>
    /// A null or empty value deletes the registry value, with no error if it is absent, instead of
    /// writing an empty string. Only a key named exactly "password", in any case, is encrypted
    /// here; all other names, ProxyPassword included, are written as given.
    /// </summary>
    public static void WriteSetting(string keyName, string settingValue)
    {
        keyName = keyName ?? "";
        RegistryKey licenseServiceSubKey = CreateOrGetLicenseServiceSubKey();
        if (string.IsNullOrEmpty(settingValue))
        {
            licenseServiceSubKey.DeleteValue(keyName, false);
            return;
        }
        if (keyName.ToLowerInvariant() == "password")
        {
            // Note: SetValue overwrites existing values. We do not need a explicit deletion.
            licenseServiceSubKey.SetValue(keyName, Encrypt(settingValue));
            return;
        }

        // Note: SetValue overwrites existing values. We do not need a explicit deletion.
        licenseServiceSubKey.SetValue(keyName, settingValue);
    }

    /// <summary>
    /// Empty input passes through unencrypted, so an empty password stays empty.
    /// </summary>
    private static string Encrypt(string settingValue)
    {
        if (string.IsNullOrEmpty(settingValue))
            return settingValue;
        return CreateSimplerAes().Encrypt(settingValue);
    }

    /// <summary>
    /// Each call builds a new helper from the UTF-16 bytes of the same constant string, so Encrypt
    /// and Decrypt always use the same key.
    /// </summary>
    private static SimplerAes CreateSimplerAes()
    {
        return new SimplerAes(Encoding.Unicode.GetBytes("YOUR_ENCRYPTION_KEY")); 
    }

    /// <summary>
    /// Any failure returns the input unchanged instead of throwing, for example for text that was
    /// never encrypted.
    /// </summary>
    private static string Decrypt(string settingValue)
    {
        try
        {
            if (string.IsNullOrEmpty(settingValue))
                return settingValue;
            return CreateSimplerAes().Decrypt(settingValue);
        }
        catch
        {
            return settingValue;
        }
    }

    /// <summary>
    /// Registry first; a missing or non-string registry value falls back to the same name in
    /// appSettings, which may also be null.
    /// </summary>
    private static string ReadSetting(RegistryKey licenseServiceSubKey, string settingName)
    {
        return licenseServiceSubKey.GetValue(settingName) as string ?? ConfigurationManager.AppSettings[settingName];
    }

    /// <summary>
    /// Whitespace-only values count as empty and are ignored.
    /// </summary>
    private static void SetNonEmptyValue(string keyValue, Action<string> applyValueAction)
    {
        if (!string.IsNullOrWhiteSpace(keyValue))
            applyValueAction(keyValue);
    }

    /// <summary>
    /// The password is encrypted here before WriteSetting, which does not encrypt it again because
    /// its name is not "password". An empty password deletes the stored value. Booleans are written
    /// as True or False in the invariant culture, which TryConvertToBoolean reads back.
    /// </summary>
    public void SaveProxySettings()
    {
        WriteSetting(GetProxyPasswordKeyName(), Encrypt(ProxyPassword));
        WriteSetting(GetProxyCredentialsDomainKeyName(), ProxyCredentialsDomain);
        WriteSetting(GetProxyUsernameKeyName(), ProxyUserName);
        WriteSetting(GetProxyUriKeyName(), ProxyUri);
        WriteSetting(GetProxyEnabledKeyName(), ProxyEnabled.ToString(CultureInfo.InvariantCulture));
        WriteSetting(GetProxyRetryEnabledKeyName(), ProxyRetryEnabled.ToString(CultureInfo.InvariantCulture));
        WriteSetting(GetProxyModulenameKeyName(), ProxyModuleName);
    }


    #endregion

    /// <summary>
    /// Removes the whole settings key; false means no error is raised when the key does not exist.
    /// </summary>
    public void Delete()
    {
        Registry.CurrentUser.DeleteSubKeyTree(RegistryLicenseServiceSubKeyName(), false);
    }

    /// <summary>
    /// Writing an empty value makes WriteSetting delete the stored proxy password.
    /// </summary>
    public void DeletePassword()
    {
        WriteSetting(GetProxyPasswordKeyName(), string.Empty);
    }
}
