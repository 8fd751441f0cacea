/*
 * Keeps one process-wide copy of the proxy settings, loaded lazily from PathHelper.ProxyFilePath
 * and cached after the first read. Reads, saves and deletions all run under one static lock, and
 * each successful change updates the cache along with the file, so later reads skip the disk. An
 * absent file stands for defaults: saving default settings deletes it, and a null read yields
 * disabled settings.
 */
using BELDERIX.API.Licensing.Helpers;
using BELDERIX.API.Licensing.Net.Proxy.DAL;
using BELDERIX.API.Licensing.Net.Proxy.Mapper;
using BELDERIX.API.Licensing.Net.Proxy.Models;
using BELDERIX.API.Licensing.Storage.File;
using System;
using System.IO;

namespace BELDERIX.API.Licensing.Net.Proxy.Storage;

public sealed class ProxySettingsStorageSingleton : FileStorageBase
{
    private static object singletonLock = new object();
    private static readonly object proxySettingsFileLock = new object();
    private static readonly string filePath = PathHelper.ProxyFilePath;

    private static ProxySettingsStorageSingleton instance = null;

    /// <summary>
    /// While true, ReadProxySettingsFile returns the cache without reading the file, even when the
    /// cache is null after DeleteProxySettings.
    /// </summary>
    private bool proxySettingsLoaded = false;
    private ProxySettings proxySettings;

    private ProxySettingsStorageSingleton()
    {
    }

    public static ProxySettingsStorageSingleton GetInstance()
    {
        // Takes the lock on every call, not only during creation.
        lock (singletonLock)
        {
            if (instance == null)
            {
                instance = new ProxySettingsStorageSingleton();
            }
            return instance;
        }
    }

    public ProxySettings ReadProxySettings()
    {
        lock (proxySettingsFileLock)
        {
            if (ReadProxySettingsFile())
            {
                // Returns the cached object itself, so a caller's changes to it alter the cache
                // without being saved; after DeleteProxySettings this is null.
                return proxySettings;
            }
            return null;
        }
    }

    public bool SaveProxySettings(ProxySettings proxySettings)
    {
        lock (proxySettingsFileLock)
        {
            return SaveProxySettingsFile(proxySettings);
        }
    }

    public bool DeletePassword()
    {
        lock (proxySettingsFileLock)
        {
            if (ReadProxySettingsFile())
            {
                if (proxySettings != null
                    && !string.IsNullOrEmpty(proxySettings.ProxyPassword))
                {
                    proxySettings.ProxyPassword = null;
                    return SaveProxySettingsFile(proxySettings);
                }
                else
                {
                    // No password stored, or no settings cached, means nothing is written and the
                    // call counts as success.
                    return true;
                }
            }

            return false;
        }
    }

    public bool DeleteProxySettings()
    {
        lock (proxySettingsFileLock)
        {
            if (File.Exists(filePath))
            {
                try
                {
                    File.Delete(filePath);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            // A missing file also counts as success; the cache becomes loaded and empty until the
            // next save.
            this.proxySettingsLoaded = true;
            this.proxySettings = null;
            return true;
        }
    }

    private bool ReadProxySettingsFile()
    {
        if (proxySettingsLoaded)
        {
            return true;
        }

        var proxySettingsDal = Read<ProxySettingsDAL>(filePath);

        // Marked before mapping, so this instance does not read the file again.
        proxySettingsLoaded = true;

        if (proxySettingsDal == null)
        {
            proxySettings = new ProxySettings()
            {
                ProxyEnabled = false
            };
            return true;
        }

        var proxySettingsMapper = new ProxySettingsMapper();
        proxySettings = proxySettingsMapper.DalToDomain(proxySettingsDal);
        return true;
    }

    private bool SaveProxySettingsFile(ProxySettings proxySettings)
    {
        try
        {
            // Settings equal to the defaults are stored by deleting the file, so an absent file
            // means defaults; the cache is updated on this path as well.
            if (IsDefault(proxySettings))
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                // A copy is cached so later changes to the caller's object leave the cache alone;
                // a shallow copy suffices because every property is a string or a bool.
                this.proxySettings = proxySettings.DeepCopy();
                this.proxySettingsLoaded = true;
                return true;
            }

            var proxySettingsMapper = new ProxySettingsMapper();
            var proxySettingsDAL = proxySettingsMapper.DomainToDal(proxySettings);
            Save(proxySettingsDAL, filePath);
            this.proxySettings = proxySettings.DeepCopy();
            this.proxySettingsLoaded = true;
            return true;
        }
        catch (Exception)
        {
            // A failed delete or write returns false, and the cache keeps the previous settings.
            return false;
        }
    }

    private bool IsDefault(ProxySettings proxySettings)
    {
        // Compares the serialized text of the settings with that of CreateDefault, so the result
        // follows whatever properties Serialize writes.
        var proxySettingsAsString = Serialize(proxySettings);
        var defPasswordAsString = Serialize(CreateDefault());
        if (proxySettingsAsString.Equals(defPasswordAsString))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Creates a proxy settings instance filled with all currently known default values.
    /// </summary>
    private static ProxySettings CreateDefault()
    {
        return new ProxySettings()
        {
            ProxyEnabled = false,
            ProxyRetryEnabled = true,
            ProxyModuleName = "",
            ProxyUserName = "",
            ProxyPassword = "",
            ProxyCredentialsDomain = ""
        };
    }
}
