using System.Net;

namespace BELDERIX.IM.CH.Licensing.Net;

/// <summary>
///     Defines methods necessary to proxy license HTTP requests through a proxy server.
/// </summary>
public interface ILicenseWebProxy : IWebProxy
{
    /// <summary>
    ///     Initializes the proxy implementation based on the provided WebRequest and LicenseServiceSettings instances.
    /// </summary>
    /// <param name="webRequest">The WebRequest instance initialized for the specific license service request.</param>
    /// <param name="licenseServiceSettings">The settings instance being used for the specific license service request.</param>
    void Initialize(WebRequest webRequest, LicenseServiceSettings licenseServiceSettings);

    /// <summary>
    ///     Gets a <see cref="bool" /> indicating if the proxy needs to be initialized.  If the value is
    ///     <see langword="false" />, the proxy requires no initialization.
    /// </summary>
    bool RequiresInitialization { get; }
}
