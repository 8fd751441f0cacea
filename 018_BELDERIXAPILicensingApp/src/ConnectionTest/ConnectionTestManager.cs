/*
 * Runs a connection test against the licensing service and turns the HTTP response into a status
 * message for display. TestConnection builds a GET request carrying the user name and computer
 * identifier and sends it through GetConnectionTestRequest. It then maps a network error, an OK
 * status or a problem title with the service prefix to fixed texts. GetErrorData appends the
 * exception message, status code and, for a WebException, its status to the failure texts.
 */
namespace BELDERIX.API.LicensingApp.ConnectionTest;

using System;
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.Identification.Models;
using BELDERIX.API.Licensing.Net.Responses;
using BELDERIX.API.LicensingApp.ConnectionTest.Requests;
using BELDERIX.API.Licensing.Net;
using System.Net;

internal class ConnectionTestManager
{
    private const string URIPATHCONNECTIONTEST = "general/v1/connectiontest";
    private const string APIKEYCONNECTIONTEST = "YOUR_API_KEY";

    /// <summary>
    /// The checks run in a fixed order: network error, then OK, then problem title; any other
    /// response falls through to the unexpected-answer text.
    /// </summary>
    internal string TestConnection(BelderixId belderixId, ComputerInformation computerInformation)
    {
        GetRequestsConnectionTest request = new()
        {
            ApiKey = APIKEYCONNECTIONTEST,
            UserName = belderixId.Name,
            ComputerIdentifier = computerInformation.ComputerIdentifier
        };

        var response = GetConnectionTestRequest(request, URIPATHCONNECTIONTEST);
        if (response.IsNetworkError())
        {
            return "Verbindungstest nicht erfolgreich:" + GetErrorData(response);
        }
        if (response.IsOk())
        {
            return "Verbindungstest erfolgreich";
        }

        // If the problem data or its title is null, the chain yields null, which is not equal to
        // true, so the response ends in the unexpected branch.
        var fehlertext = response.GetProblemData();
        // A "NORLAVAN-" problem title means the service itself answered, so the connection counts as
        // working.
        if (fehlertext?.Title?.StartsWith("NORLAVAN-", StringComparison.CurrentCultureIgnoreCase) == true)
        {
            return "Verbindungstest erfolgreich";
        }

        _ = response.Exception;
        return "Unerwartete Antwort: " + GetErrorData(response);
    }

    /// <summary>
    /// Each part starts on a new line so it can follow a message prefix directly; a null exception
    /// leaves an empty message line.
    /// </summary>
    private string GetErrorData(HttpResponse response)
    {
        if (response.Exception is WebException webException)
        {
            return Environment.NewLine + webException.Message + Environment.NewLine + response.StatusCode + Environment.NewLine + webException.Status;
        }
        else
        {
            return Environment.NewLine + response.Exception?.Message + Environment.NewLine + response.StatusCode;
        }
    }
    private HttpResponse GetConnectionTestRequest(
        BELDERIX.API.Licensing.Net.Requests.RequestBase getMessage, string uriPath)
    {
        // A new client is created for each test, so no state carries over between calls.
        HttpWebClient webClient = new();
        var response = webClient.SendGetRequest(uriPath, getMessage);
        return response;
    }
}
