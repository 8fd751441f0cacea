/*
 * Supplies the proxy address, bypass flag and credentials for license requests. Values come first
 * from appSettings keys in the constructor, and are replaced by LicenseServiceSettings values when
 * Initialize sees ProxyEnabled. LicenseServerClient tries this proxy as its second attempt.
 * RequiresInitialization defaults to false, so that path assigns the object directly as
 * webRequest.Proxy instead of calling Initialize.
 */
namespace BELDERIX.IM.CH.Licensing.Net
{
    using System;
    using System.Configuration;
    using System.Net;

    public sealed class BasicLicenseProxy : ILicenseWebProxy, IWebProxy
    {
        private string proxyUsername;

        private string proxyPassword;

        private string proxyIsByPassed;

        private string proxyUri;

        private string proxyCredentialsDomain;

        public BasicLicenseProxy()
        {
            this.proxyUsername = ConfigurationManager.AppSettings["proxyUserName"] ?? "";
            this.proxyPassword = ConfigurationManager.AppSettings["proxyPassword"] ?? "";
            // Unlike the other keys, a missing entry stays null here, so IsBypassed can tell "not
            // configured" apart from a configured value.
            this.proxyIsByPassed = ConfigurationManager.AppSettings["proxyIsByPassed"];
            this.proxyUri = ConfigurationManager.AppSettings["proxyUri"] ?? "";
            this.proxyCredentialsDomain = ConfigurationManager.AppSettings["proxyCredentialsDomain"] ?? "";
        }

        public Uri GetProxy(Uri destination)
        {
            // Returns null, meaning no proxy address, when proxyUri is empty or is not a
            // well-formed absolute URI.
            if (!string.IsNullOrEmpty(this.proxyUri) && Uri.IsWellFormedUriString(this.proxyUri, UriKind.Absolute))
            {
                return new Uri(this.proxyUri);
            }

            return null;
        }

        public bool IsBypassed(Uri host)
        {
            bool result = false;
            // Every host gets the same answer. A value other than "true" or "false" (any letter
            // case) leaves result false, so the proxy is used.
            if (this.proxyIsByPassed != null)
            {
                // tryParse default is false
                Boolean.TryParse(this.proxyIsByPassed, out result);
            }

            return result;
        }

        public ICredentials Credentials
        {
            get
            {
                // With neither user name nor password, the process's default credentials are sent.
                // A user name alone still builds a NetworkCredential, with an empty password.
                if (string.IsNullOrEmpty(this.proxyUsername) && string.IsNullOrEmpty(this.proxyPassword))
                {
                    return CredentialCache.DefaultCredentials;
                }

                if (string.IsNullOrEmpty(this.proxyCredentialsDomain))
                {
                    return new NetworkCredential(this.proxyUsername, this.proxyPassword);
                }

                return new NetworkCredential(this.proxyUsername, this.proxyPassword, this.proxyCredentialsDomain);
            }

            set
            {
                throw new InvalidOperationException("set is not implemented.");
            }
        }

        public void Initialize(WebRequest webRequest, LicenseServiceSettings licenseServiceSettings)
        {
            // When ProxyEnabled is false, the request keeps its current proxy, and this object
            // keeps its appSettings values.
            if (licenseServiceSettings.ProxyEnabled)
            {
                this.proxyPassword = licenseServiceSettings.ProxyPassword;
                this.proxyUsername = licenseServiceSettings.ProxyUserName;
                this.proxyCredentialsDomain = licenseServiceSettings.ProxyCredentialsDomain;
                this.proxyUri = licenseServiceSettings.ProxyUri;
                webRequest.Proxy = this;
            }
        }

        public bool RequiresInitialization { get; set; }
    }
}
