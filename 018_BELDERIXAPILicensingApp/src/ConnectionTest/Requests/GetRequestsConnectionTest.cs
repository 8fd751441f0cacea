/*
 * Supplies the connection-test request's data through two RequestBase overrides: the user name and
 * computer identifier as named attributes, and the API key as one header.
 */
using System.Collections.Generic;
using BELDERIX.API.Licensing.Net.Requests;

namespace BELDERIX.API.LicensingApp.ConnectionTest.Requests;

internal sealed class GetRequestsConnectionTest : RequestBase
{
    internal string ApiKey { get; set; }
    internal string UserName { get; set; }
    internal string ComputerIdentifier { get; set; }

    /// <summary>
    /// Each call builds a new dictionary from the current property values, and null values are kept
    /// as they are.
    /// </summary>
    protected override Dictionary<string, string> GetAttributes()
    {
        return new Dictionary<string, string>
        {
            { "UserName", UserName },
            { "ComputerIdentifier", ComputerIdentifier }
        };
    }

    protected override Dictionary<string, string> GetHeaders()
    {
        return new Dictionary<string, string> { { "HTTP-NORLAVAN-APIKEY", ApiKey } };
    }
}
