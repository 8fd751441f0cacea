/*
 * Converts proxy settings between the public ProxySettings model and the stored ProxySettingsDAL.
 * Every field is copied unchanged except the password. The password is encrypted on the way to
 * storage and decrypted on the way back, with a SimplerAes built from a fixed key. Null or empty
 * passwords pass through as they are.
 */
using BELDERIX.API.Licensing.Net.Proxy.DAL;
using BELDERIX.API.Licensing.Net.Proxy.Models;
using BELDERIX.API.Licensing.Security.Cryptography;
using System.Text;

namespace BELDERIX.API.Licensing.Net.Proxy.Mapper;

internal sealed class ProxySettingsMapper
{
    /// <summary>
    /// proxySettings must not be null, because its properties are read without a check.
    /// </summary>
    internal ProxySettingsDAL DomainToDal(ProxySettings proxySettings)
    {
        return new ProxySettingsDAL()
        {
            ProxyPassword = Encrypt(proxySettings.ProxyPassword),
            ProxyUserName = proxySettings.ProxyUserName,
            ProxyCredentialsDomain = proxySettings.ProxyCredentialsDomain,
            ProxyModuleName = proxySettings.ProxyModuleName,
            ProxyEnabled = proxySettings.ProxyEnabled,
            ProxyRetryEnabled = proxySettings.ProxyRetryEnabled,
            ProxyUri = proxySettings.ProxyUri
        };
    }

    internal ProxySettings DalToDomain(ProxySettingsDAL proxySettingsDAL)
    {
        return new ProxySettings()
        {
            ProxyPassword = Decrypt(proxySettingsDAL.ProxyPassword),
            ProxyUserName = proxySettingsDAL.ProxyUserName,
            ProxyCredentialsDomain = proxySettingsDAL.ProxyCredentialsDomain,
            ProxyModuleName = proxySettingsDAL.ProxyModuleName,
            ProxyEnabled = proxySettingsDAL.ProxyEnabled,
            ProxyRetryEnabled = proxySettingsDAL.ProxyRetryEnabled,
            ProxyUri = proxySettingsDAL.ProxyUri
        };
    }

    private static string Encrypt(string settingValue)
    {
        if (string.IsNullOrEmpty(settingValue))
        {
            return settingValue;
        }

        var simplerAes = CreateSimplerAes();
        return simplerAes.Encrypt(settingValue);
    }

    private static string Decrypt(string settingValue)
    {
        try
        {
            if (string.IsNullOrEmpty(settingValue))
            {
                return settingValue;
            }

            var simplerAes = CreateSimplerAes();
            return simplerAes.Decrypt(settingValue);
        }
        catch
        {
            // If decryption throws, the stored value is returned as it is instead of failing the
            // whole mapping.
            return settingValue;
        }
    }

    /// <summary>
    /// Builds a new instance per call; Encrypt and Decrypt agree because both take the key as the
    /// UTF-16 bytes of the same string.
    /// </summary>
    private static SimplerAes CreateSimplerAes()
    {
        return new SimplerAes(Encoding.Unicode.GetBytes("<PROXY_SETTINGS_KEY>"));
    }
}
