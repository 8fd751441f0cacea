/*
 * Supplies the proxy address, the bypass decision and the credentials for web requests. It starts
 * from application settings, which Initialize may replace with stored ProxySettings. Initialize
 * then assigns this object as the request's proxy, so the request reads GetProxy, IsBypassed and
 * Credentials from these fields.
 */
using BELDERIX.API.Licensing.Net.Proxy.Models;
using System;
using System.Net;

namespace BELDERIX.API.Licensing.Net.Proxy;

public sealed class BasicLicenseProxy : ILicenseWebProxy
{
    private string proxyUsername;
    private string proxyPassword;
    private string proxyIsByPassed;
    private string proxyUri;
    private string proxyCredentialsDomain;

    public BasicLicenseProxy()
    {
        proxyUsername = System.Configuration.ConfigurationManager.AppSettings["proxyUserName"] ?? "";
        proxyPassword = System.Configuration.ConfigurationManager.AppSettings["proxyPassword"] ?? "";
        // May stay null; IsBypassed treats a missing or unparsable value as false.
        proxyIsByPassed = System.Configuration.ConfigurationManager.AppSettings["proxyIsByPassed"];
        proxyUri = System.Configuration.ConfigurationManager.AppSettings["proxyUri"] ?? "";
        proxyCredentialsDomain = System.Configuration.ConfigurationManager.AppSettings["proxyCredentialsDomain"] ?? "";
    }

    public Uri GetProxy(Uri destination)
    {
        // A missing, relative or malformed address yields null.
        if (!string.IsNullOrEmpty(proxyUri) && Uri.IsWellFormedUriString(proxyUri, UriKind.Absolute))
        {
            return new Uri(proxyUri);
        }
        return null;
    }

    public bool IsBypassed(Uri host)
    {
        // The host is not consulted, so the same configured answer applies to every request.
        bool.TryParse(proxyIsByPassed, out bool result);
        return result;
    }

    public ICredentials Credentials
    {
        get
        {
            // Default credentials are used only when both username and password are empty; a
            // username without a domain gives a two-part NetworkCredential.
            if (string.IsNullOrEmpty(this.proxyUsername) && string.IsNullOrEmpty(this.proxyPassword))
            {
                return CredentialCache.DefaultCredentials;
            }
            if (string.IsNullOrEmpty(this.proxyCredentialsDomain))
            {
                return new NetworkCredential(this.proxyUsername, this.proxyPassword); ;
            }
            return new NetworkCredential(this.proxyUsername, this.proxyPassword, this.proxyCredentialsDomain);
        }
        set
        {
            throw new InvalidOperationException("set is not implemented.");
        }
    }

    public void Initialize(WebRequest webRequest, ProxySettings proxySettings)
    {
        // proxySettings must not be null. When the settings are disabled, the fields keep their
        // configured values and the request keeps its current proxy.
        if (proxySettings.ProxyEnabled)
        {
            proxyPassword = proxySettings.ProxyPassword;
            proxyUsername = proxySettings.ProxyUserName;
            proxyCredentialsDomain = proxySettings.ProxyCredentialsDomain;
            proxyUri = proxySettings.ProxyUri;
            webRequest.Proxy = this;
        }
    }

    public bool RequiresInitialization { get; set; }
}
