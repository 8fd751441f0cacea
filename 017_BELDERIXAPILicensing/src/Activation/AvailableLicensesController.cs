/*
 * Fetches the licenses available to a user for one computer with a single GET request and turns
 * every outcome into an AvailableLicensesResult. GetAvailableLicenses wraps the private worker, so
 * any exception becomes UnknownError. The worker checks its inputs, sends the request through a
 * new HttpWebClient and maps the reply. No response or a network error gives NetworkError, HTTP
 * 401 or 403 gives Unauthorized, and any other non-OK status or a null body gives UnknownError.
 * Licenses is a non-null list on every path and is empty unless the call succeeds; Message is
 * never set here.
 */
using BELDERIX.API.Licensing.Activation.Enums;
using BELDERIX.API.Licensing.Activation.Models;
using BELDERIX.API.Licensing.Activation.Requests;
using BELDERIX.API.Licensing.Net;
using BELDERIX.API.Licensing.Net.Requests;
using BELDERIX.API.Licensing.Net.Responses;
using System.Net;
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.Identification.Models;

namespace BELDERIX.API.Licensing.Activation;

public class AvailableLicensesController
{
    #region Constants....................................................................................................

    private const string URIPATH = @"/register/v4/availablelicenses";

    #endregion


    #region Interface....................................................................................................

    /// <summary>
    /// Callers can iterate Licenses without a null check, because each return path, including the
    /// catch, assigns a list.
    /// </summary>
    public AvailableLicensesResult GetAvailableLicenses(BelderixId belderixId, ComputerInformation computerInformation)
    {
        try
        {
            return ActivateLicenseInternal(belderixId, computerInformation);
        }
        catch
        {
            return new AvailableLicensesResult { Licenses = new List<AvailableLicense>(), State = RequestState.UnknownError };
        }
    }

    #endregion


    #region Private......................................................................................................

    private AvailableLicensesResult ActivateLicenseInternal(BelderixId belderixId, ComputerInformation computerInformation)
    {
        if (belderixId == null || computerInformation == null)
        {
            return new AvailableLicensesResult { Licenses = new List<AvailableLicense>(), State = RequestState.UnknownError };
        }

        var getAvailableLicense = new GetRequestAvailableLicenses(belderixId, computerInformation);

        var response = GetRequestAvailableLicenses(getAvailableLicense, URIPATH);

        // A null response is treated like a network failure, so both report NetworkError rather
        // than UnknownError.
        if (response == null || response.IsNetworkError())
        {
            return new AvailableLicensesResult { Licenses = new List<AvailableLicense>(), State = RequestState.NetworkError };
        }

        if (!response.IsOk())
        {
            if (response.StatusCode == HttpStatusCode.Unauthorized ||
                response.StatusCode == HttpStatusCode.Forbidden)
            {
                return new AvailableLicensesResult { Licenses = new List<AvailableLicense>(), State = RequestState.Unauthorized };
            }

            return new AvailableLicensesResult { Licenses = new List<AvailableLicense>(), State = RequestState.UnknownError };
        }

        // A null body counts as UnknownError, not as an empty success, so an empty Licenses list
        // alone does not mean the user has no licenses; check State.
        var responseContent = response.GetContent<List<AvailableLicense>>();

        if (responseContent == null)
        {
            return new AvailableLicensesResult { Licenses = new List<AvailableLicense>(), State = RequestState.UnknownError };
        }

        return new AvailableLicensesResult { Licenses = responseContent, State = RequestState.Success };
    }

    private HttpResponse GetRequestAvailableLicenses(RequestBase getMessage, string uriPath)
    {
        // A new client is created for every call; nothing is kept between requests.
        var webClient = new HttpWebClient();
        return webClient.SendGetRequest(uriPath, getMessage);
    }

    #endregion
}
