/*
 * Builds the request that activates one license for this computer. The constructor copies the
 * token and product data from the license, refreshes the passed ComputerInformation and stores it
 * when it changed, then copies its identifiers. GetAttributes maps these to the server's keys, and
 * GetHeaders sends the token under "Bearer". The constructor changes the caller's
 * ComputerInformation object as a side effect.
 */
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.Identification.Models;
using BELDERIX.API.Licensing.Identification.Storage;
using BELDERIX.API.Licensing.Net.Requests;
using System.Globalization;

namespace BELDERIX.API.Licensing.Activation.Requests;

internal sealed class PostRequestActivateLicense : RequestBase
{
    internal string AccessToken { get; set; }

    internal string ProductIdentifier { get; set; }

    internal string ProductVersion { get; set; }

    internal string ProductMajorVersion { get; set; }

    internal string ComputerIdentifier { get; set; }

    internal string HardwareIdentifier { get; set; }
    internal string ProductLanguage => CultureInfo.CurrentCulture.Name;

    internal PostRequestActivateLicense(License license, BelderixId belderixId, ComputerInformation computerInformation)
    {
        // A missing token object or a null token value both become an empty string.
        AccessToken = belderixId.AccessToken?.Value ?? string.Empty;
        ProductIdentifier = license.ProductIdentifier;
        ProductVersion = license.ProductVersionString;
        // The int is turned into its decimal text, for example 5 becomes "5".
        ProductMajorVersion = license.ProductMajorVersion.ToString();

        // Update ComputerInformation for this query
        computerInformation.Update(true);
        if (computerInformation.IsChanged)
        {
            // and saves the ComputerInformation object to the file system 
            // if it has changed.
            ComputerInformationStorage computerInformationStorage = new();
            computerInformationStorage.SaveComputerInformation(computerInformation);
        }

        // Read after Update, so the request carries the refreshed identifiers.
        ComputerIdentifier = computerInformation.ComputerIdentifier;
        HardwareIdentifier = computerInformation.HardwareIdentifier;
    }

    #region Implementation of RequestBase

    protected internal override Dictionary<string, string> GetAttributes()
    {
        return new Dictionary<string, string>()
        {
            { "ProductIdentifier", ProductIdentifier },
            { "ProductVersion", ProductMajorVersion },
            { "ProductVersionInfo", ProductVersion },
            { "ProductLanguage", ProductLanguage },
            { "ComputerIdentifier", ComputerIdentifier },
            { "HardwareIdentifier", HardwareIdentifier }
        };
    }

    protected internal override Dictionary<string, string> GetHeaders()
    {
        return new Dictionary<string, string>()
        {
            { "Bearer", AccessToken }
        };
    }

    #endregion
}
