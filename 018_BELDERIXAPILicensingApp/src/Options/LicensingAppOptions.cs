/*
 * Holds proxy options declared with the CommandLine library's Option attributes and turns them
 * into a ProxySettings object. AnyValueSet tells whether any option was given. WriteProxySettings
 * builds the settings and passes them to a save callback supplied by the caller, ignoring its
 * boolean result.
 */
namespace BELDERIX.API.LicensingApp.Options;

using System;
using CommandLine;
using BELDERIX.API.Licensing.Net.Proxy.Models;

public sealed class LicensingAppOptions
{
    /// <summary>
    /// The bool is nullable so that an omitted option stays null and is told apart from an explicit
    /// false; AnyValueSet relies on this.
    /// </summary>
    [Option('o', "proxyenabled", Required = false, HelpText = "Proxy enabled = true or false")]
    public bool? ProxyEnabledString { get; set; }

    [Option('m', "proxymodulename", Required = false, HelpText = "Name of the .net proxy type to load")]
    public string? ProxyModulename { get; set; }

    [Option('p', "proxypassword", Required = false, HelpText = "Proxy Password")]
    public string? ProxyPassword { get; set; }

    [Option('u', "proxyuser", Required = false, HelpText = "Proxy User")]
    public string? ProxyUser { get; set; }

    [Option('i', "proxyuri", Required = false, HelpText = "Proxy Uri")]
    public string? ProxyUri { get; set; }

    [Option('d', "proxycredentialsdomain", Required = false, HelpText = "Proxy Credentials Domain")]
    public string? ProxyCredentialsDomain { get; set; }

    public string GetUsage()
    {
        return "Help soo,,,,";

    }
    /// <summary>
    /// An unset enabled option becomes false, and every other value passes through unchanged,
    /// including null.
    /// </summary>
    public void WriteProxySettings(Func<ProxySettings, bool> saveProxySettings)
    {
        var newLocal = new ProxySettings
        {
            ProxyEnabled = ProxyEnabledString ?? false,
            ProxyModuleName = ProxyModulename,
            ProxyPassword = ProxyPassword,
            ProxyUserName = ProxyUser,
            ProxyCredentialsDomain = ProxyCredentialsDomain,
            ProxyUri = ProxyUri
        };
        _ = saveProxySettings(newLocal);
    }

    /// <summary>
    /// Empty strings count as unset, but an explicit false for proxyenabled counts as set.
    /// </summary>
    public bool AnyValueSet()
    {
        if (ProxyEnabledString != null)
        {
            return true;
        }
        if (!string.IsNullOrEmpty(ProxyModulename))
        {
            return true;
        }
        if (!string.IsNullOrEmpty(ProxyPassword))
        {
            return true;
        }
        if (!string.IsNullOrEmpty(ProxyUser))
        {
            return true;
        }
        if (!string.IsNullOrEmpty(ProxyUri))
        {
            return true;
        }
        return !string.IsNullOrEmpty(ProxyCredentialsDomain);
    }
}
