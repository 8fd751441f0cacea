/*
 * Activates a license for a user on a computer by POSTing it to the licensing server and writes
 * the server's verdict back into the same License object. ActivateLicense turns any exception into
 * UnknownError. The worker checks its inputs, stamps the user name onto the license and sends the
 * request. It maps transport failures to NetworkError, Unauthorized or UnknownError, and for a
 * readable reply it updates the license and builds a LicenseMessage. State Success only means the
 * server answered; whether the license is valid is carried by the updated License and the message
 * type.
 */
using BELDERIX.API.Licensing.Activation.Requests;
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.Activation.Responses;
using BELDERIX.API.Licensing.Messages;
using BELDERIX.API.Licensing.Net.Requests;
using System.Net;
using BELDERIX.API.Licensing.Activation.Enums;
using BELDERIX.API.Licensing.Messages.Enums;

namespace BELDERIX.API.Licensing.Activation;

internal class LicenseActivationController
{
    #region Constants....................................................................................................

    private const string URIPATH = "register/v4/licenseactivation";

    #endregion


    #region Internal.....................................................................................................

    internal LicenseActivationResult ActivateLicense(License license, BelderixId belderixId, Identification.Models.ComputerInformation computerInformation)
    {
        try
        {
            return ActivateLicenseInternal(license, belderixId, computerInformation);
        }
        catch
        {
            // The catch returns the caller's own license object, which may already carry the user
            // name written by the worker.
            return new LicenseActivationResult { License = license, State = RequestState.UnknownError };
        }
    }

    #endregion


    #region Private......................................................................................................

    private LicenseActivationResult ActivateLicenseInternal(License license, BelderixId belderixId, Identification.Models.ComputerInformation computerInformation)
    {
        if (license == null || belderixId == null || computerInformation == null)
        {
            return new LicenseActivationResult { License = license, State = RequestState.UnknownError };
        }

        // The user name is written before the request is built, so it travels with the activation
        // request, and it stays on the caller's license even when the call later fails.
        license.UserName = belderixId.Name;
        var activateLicenseRequest = new PostRequestActivateLicense(license, belderixId , computerInformation);

        var response = PostActivateLicenseRequest(activateLicenseRequest, URIPATH);

        if (response == null || response.IsNetworkError())
        {
            return new LicenseActivationResult { License = license, State = RequestState.NetworkError };
        }

        if (!response.IsOk())
        {
            if (response.StatusCode == HttpStatusCode.Unauthorized ||
                response.StatusCode == HttpStatusCode.Forbidden)
            {
                return new LicenseActivationResult { License = license, State = RequestState.Unauthorized };
            }

            return new LicenseActivationResult { License = license, State = RequestState.UnknownError };
        }

        var responseContent = response.GetContent<PostResponseActivateLicense>();

        if (responseContent == null)
        {
            return new LicenseActivationResult { License = license, State = RequestState.UnknownError };
        }

        // Reached only with a non-null reply; UpdateLicense changes the passed object in place and
        // hands back the same reference.
        license = UpdateLicense(license, responseContent);

        return new LicenseActivationResult { License = license, State = RequestState.Success, Message = GetLicenseMessage(responseContent)};
    }

    /// <summary>
    /// A valid reply replaces signature, expiration, type and product name. An invalid one always
    /// clears the signature; an expired license keeps the server's expiration date, while any other
    /// invalid case clears the date and marks the license as having no license.
    /// </summary>
    private License UpdateLicense(License license, PostResponseActivateLicense responseContent)
    {
        if (responseContent.LicenseIsValid())
        {
            license.Signature = responseContent.LicenseSignature;
            license.ExpirationDate = responseContent.LicenseExpiration;
            license.Type = responseContent.LicenseType;
            license.ProductName = responseContent.ProductName;
        }
        else
        {
            license.Signature = string.Empty;

            if (responseContent.LicenseIsExpired())
            {
                license.ExpirationDate = responseContent.LicenseExpiration;
            }
            else
            {
                license.ExpirationDate = null;
                license.SetStateNoLicense();
            }
        }

        return license;
    }

    /// <summary>
    /// Valid replies give an Info message and invalid ones an Error message, each with the server's
    /// error code; for an invalid reply without ResponseInfo, 22014 is used as the code.
    /// </summary>
    private LicenseMessage GetLicenseMessage(PostResponseActivateLicense response)
    {
        if (response.LicenseIsValid())
        {
            return new LicenseMessage(response.ResponseInfo.ErrorCode, LicenseMessageTyp.Info);
        }

        return new LicenseMessage(response.ResponseInfo?.ErrorCode ?? 22014, LicenseMessageTyp.Error);
    }

    private Net.Responses.HttpResponse PostActivateLicenseRequest(RequestBase getMessage, string uriPath)
    {
        var webClient = new Net.HttpWebClient();
        return webClient.SendPostRequest(uriPath, getMessage);
    }

    #endregion

}
