using System.Configuration;

namespace BELDERIX.API.Licensing.Properties
{
    /// <summary>
    /// Application settings of the licensing library: licence server and client credentials. The
    /// defaults apply when <c>BELDERIX.API.Licensing.dll.config</c> does not set a value (see
    /// <see cref="SettingsFromConfig" />); the server defaults point at this machine.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [ApplicationScopedSetting]
        [DefaultSettingValue("http://127.0.0.1:47017/")]
        public string UriAuthority => (string)this[nameof(UriAuthority)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("http://localhost:47017/")]
        public string UriAuthorityFallback => (string)this[nameof(UriAuthorityFallback)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("YOUR_CLIENT_ID")]
        public string ClientId => (string)this[nameof(ClientId)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("YOUR_CLIENT_SECRET")]
        public string ClientSecret => (string)this[nameof(ClientSecret)];
    }
}
