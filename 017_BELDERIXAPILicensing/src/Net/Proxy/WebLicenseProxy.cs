/*
 * Prepares a request to send the process's default credentials to the server and to the proxy it
 * already resolves to; the ProxySettings argument is not used.
 */
using BELDERIX.API.Licensing.Net.Proxy.Models;
using System.Net;

namespace BELDERIX.API.Licensing.Net.Proxy;

public sealed class WebLicenseProxy : WebProxy, ILicenseWebProxy
{
    public void Initialize(WebRequest webRequest, ProxySettings proxySettings)
    {
        webRequest.UseDefaultCredentials = false;
        webRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
        IWebProxy currentProxy = webRequest.Proxy;
        if (currentProxy != null && !currentProxy.IsBypassed(webRequest.RequestUri!))
        {
            // Resolves the current proxy for this address once and pins it as a fixed WebProxy
            // that does not bypass local addresses.
            var proxyUri = currentProxy!.GetProxy(webRequest.RequestUri!).ToString();
            webRequest.UseDefaultCredentials = true;
            webRequest.Proxy = new WebProxy(proxyUri, false) { Credentials = CredentialCache.DefaultCredentials };
        }

    }

    public bool RequiresInitialization { get; } = true;
}
