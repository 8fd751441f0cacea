/*
 * Prepares a WebRequest for proxy use by giving it the default network credentials. When the
 * request already has a proxy, it is replaced by a plain WebProxy for the address resolved for the
 * request's URI, carrying the default credentials. RequiresInitialization is always true.
 */
namespace BELDERIX.API.Licensing.Net;

using global::System;
using global::System.Collections;
using global::System.Collections.Specialized;
using global::System.Net;

public sealed class WebLicenseProxy : WebProxy, ILicenseWebProxy
{
    public bool RequiresInitialization { get; } = true;

    public void Initialize(WebRequest webRequest, LicenseServiceSettings licenseServiceSettings)
    {
        webRequest.UseDefaultCredentials = false;
        webRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
        var webRequestProxy = webRequest.Proxy;
        if (webRequestProxy != null)
        {
            var proxyAddress = webRequestProxy.GetProxy(webRequest.RequestUri).ToString();
            webRequest.UseDefaultCredentials = true;
            webRequest.Proxy = new WebProxy(proxyAddress)
            {
                Credentials = CredentialCache.DefaultCredentials
            };
        }
    }
}
