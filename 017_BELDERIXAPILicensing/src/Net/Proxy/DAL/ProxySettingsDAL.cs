/*
 * Stored form of the proxy settings, with the same fields as ProxySettings; ProxyPassword holds
 * the encrypted text produced by ProxySettingsMapper.
 */
namespace BELDERIX.API.Licensing.Net.Proxy.DAL;

internal class ProxySettingsDAL
{
    internal string ProxyPassword { get; set; }
    public string ProxyUserName { get; set; }
    public string ProxyCredentialsDomain { get; set; }
    public string ProxyModuleName { get; set; }
    public bool ProxyEnabled { get; set; }
    public bool ProxyRetryEnabled { get; set; } = true;
    public string ProxyUri { get; set; }
}
