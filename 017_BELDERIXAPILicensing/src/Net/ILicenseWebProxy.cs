using System.Net;

namespace BELDERIX.API.Licensing.Net
{
    /// <summary>
    /// HTTP proxy with basic and NTLM authentication implementation.
    /// </summary>
    public interface ILicenseWebProxy : IWebProxy
    {        
        void Initialize(WebRequest webRequest, LicenseServiceSettings licenseServiceSettings);
        /// <summary>
        /// Reports whether Initialize still has to run with a request and the service settings.
        /// </summary>
        bool RequiresInitialization { get; }
    }

}
