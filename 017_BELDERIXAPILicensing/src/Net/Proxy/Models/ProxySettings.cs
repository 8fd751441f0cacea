namespace BELDERIX.API.Licensing.Net.Proxy.Models;

/// <summary>
/// In-memory proxy configuration; the password is held in clear text here and encrypted only in the
/// stored form.
/// </summary>
public sealed class ProxySettings
{
    /// <summary>
    /// The only public property storing the password. In generic methods we differentiate between 
    /// sensitive and non-sensitive properties. Hence, this property must be internal to the product.
    /// </summary>
    public string ProxyPassword { internal get; set; }
    public string ProxyUserName { get; set; }
    public string ProxyCredentialsDomain { get; set; }
    public string ProxyModuleName { get; set; }
    public bool ProxyEnabled { get; set; }
    public bool ProxyRetryEnabled { get; set; } = true;
    public string ProxyUri { get; set; }

    /// <summary>
    /// This method allows for copying all properties inside this proxy configuration model.
    /// </summary>
    internal ProxySettings DeepCopy()
    {
        // Shallow copy; this is enough because every member is a string or bool.
        return (ProxySettings)this.MemberwiseClone();
    }
}
