/*
 * Builds the request that asks for the licenses available to a signed-in user on this computer.
 * The constructor takes the access token, refreshes the passed ComputerInformation and stores it
 * when it changed, then copies its identifiers. GetAttributes sends the current culture name and
 * both identifiers. GetHeaders sends the token under the key "Bearer".
 */
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.Identification.Models;
using BELDERIX.API.Licensing.Identification.Storage;
using BELDERIX.API.Licensing.Net.Requests;
using System.Globalization;

namespace BELDERIX.API.Licensing.Activation.Requests;

internal sealed class GetRequestAvailableLicenses : RequestBase
{
    internal string AccessToken { get; set; }

    internal string ComputerIdentifier { get; set; }

    internal string HardwareIdentifier { get; set; }
    /// <summary>
    /// Read on every access, so GetAttributes sends the culture current at that moment, for example
    /// "en-US".
    /// </summary>
    internal string ProductLanguage => CultureInfo.CurrentCulture.Name;

    internal GetRequestAvailableLicenses(
        BelderixId belderixId,
        ComputerInformation computerInformation)
    {
        // A missing token object or a null token value both become an empty string, so the header
        // value is not null after construction.
        AccessToken = belderixId.AccessToken?.Value ?? string.Empty;

        // Update ComputerInformation for this query
        computerInformation.Update(true);
        // Update runs before this check, so IsChanged reflects what that refresh found.
        if (computerInformation.IsChanged)
        {
            // and saves the ComputerInformation object to the file system 
            // if it has changed.
            ComputerInformationStorage computerInformationStorage = new();
            computerInformationStorage.SaveComputerInformation(computerInformation);
        }

        // The identifiers are copied only after the update, so the request carries the refreshed
        // values rather than stale ones.
        ComputerIdentifier = computerInformation.ComputerIdentifier;
        HardwareIdentifier = computerInformation.HardwareIdentifier;
    }

    #region Implementation of RequestBase

    protected internal override Dictionary<string, string> GetAttributes()
    {
        return new Dictionary<string, string>()
        {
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
