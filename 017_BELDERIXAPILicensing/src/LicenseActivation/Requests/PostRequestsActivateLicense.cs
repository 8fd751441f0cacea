/*
 * Collects what a license activation post sends. The constructor copies product fields from the
 * license and makes sure the BelderixId machine identifiers are generated before reading them.
 * GetAttributes supplies the request fields and GetHeaders the access token.
 */
namespace BELDERIX.API.Licensing.LicenseActivation.Requests;

using System;
using System.Collections.Generic;
using BELDERIX.API.Licensing.Net.Requests;
using BELDERIX.API.Licensing.Authentication;

class PostRequestsActivateLicense : RequestBase
{
    internal string AccessToken { get; set; }
    internal string ProductIdentifier { get; set; }
    internal string ProductVersion { get; set; }
    internal string ProductMajorVersion { get; set; }

    /// <summary>
    /// Read from the current culture on each access, for example de-DE, and never stored.
    /// </summary>
    internal string ProductLanguage
    {
        get
        {
            return System.Globalization.CultureInfo.CurrentCulture.Name; 
        }
    }

    internal string ComputerIdentifier { get; set; }
    internal string HardwareIdentifier { get; set; }

    /// <summary>
    /// A null token gives an empty access token. The Update calls generate identifiers only if that
    /// BelderixId has not done so already, so repeated activations reuse them.
    /// </summary>
    internal PostRequestsActivateLicense(License license, Token token)
    {
        AccessToken = token?.AccessToken ?? String.Empty;
        ProductIdentifier = license.ProductIdentifier;
        ProductVersion = license.ProductVersionString;
        ProductMajorVersion = license.GetProductMajorVersion().ToString();
        license.BelderixId.UpdateComputerIdentifier();
        ComputerIdentifier = license.BelderixId.ComputerIdentifier;
        license.BelderixId.UpdateHardwareIdentifier();
        HardwareIdentifier = license.BelderixId.HardwareIdentifier;
    }

    public override Dictionary<string, string> GetAttributes()
    {
        #region BaseAttributes

        // ProductVersion carries only the major version, while the full version string goes under
        // ProductVersionInfo.
        return new Dictionary<string, string>()
        {
            {"ProductIdentifier", ProductIdentifier},
            {"ProductVersion", ProductMajorVersion},
            {"ProductVersionInfo", ProductVersion},
            {"ProductLanguage", ProductLanguage},
            {"ComputerIdentifier", ComputerIdentifier},
            {"HardwareIdentifier", HardwareIdentifier},
        };

        #endregion
    }

    public override Dictionary<string, string> GetHeaders()
    {
        return new Dictionary<string, string>()
        {
            {"Bearer", AccessToken},
        };
    }
}
