/*
 * An IWebProxy that may need Initialize with a WebRequest and ProxySettings, as
 * RequiresInitialization reports.
 */
using BELDERIX.API.Licensing.Net.Proxy.Models;
using System.Net;

namespace BELDERIX.API.Licensing.Net.Proxy;

public interface ILicenseWebProxy : IWebProxy
    {
        void Initialize(WebRequest webRequest, ProxySettings proxySettings);
        bool RequiresInitialization { get; }
    }
