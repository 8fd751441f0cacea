/*
 * A proxy module that replaces the request's proxy with one using the current user's default
 * credentials. LicenseServerClient tries it as its last attempt. Because RequiresInitialization is
 * true, the client calls Initialize instead of assigning this object as the proxy.
 */
namespace BELDERIX.IM.CH.Licensing.Net
{
    using System.Net;

    public sealed class WebLicenseProxy : WebProxy, ILicenseWebProxy
    {
        public void Initialize(WebRequest webRequest, LicenseServiceSettings licenseServiceSettings)
        {
            webRequest.UseDefaultCredentials = false;
            webRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
            IWebProxy currentProxy = webRequest.Proxy;

            // When there is no proxy, or the service URI is bypassed, only the request credentials
            // change.
            if (currentProxy != null && !currentProxy.IsBypassed(webRequest.RequestUri))
            {
                string proxyURI = currentProxy.GetProxy(webRequest.RequestUri).ToString();
                webRequest.UseDefaultCredentials = true;
                webRequest.Proxy = new WebProxy(proxyURI, false)
                {
                    Credentials = CredentialCache.DefaultCredentials
                };
            }
        }

        public bool RequiresInitialization { get; } = true;
    }
}
