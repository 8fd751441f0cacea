/*
 * Activates a license by posting its product and machine data with an access token, then writes
 * the server's verdict back into the same License object. Network failures, 401/403 and other
 * non-OK replies become distinct LicenseActivationState values and leave the license untouched.
 * Only a parsed response produces Success, and the returned License then reflects the reply's
 * signature, state, expiration and message.
 */
namespace BELDERIX.API.Licensing.LicenseActivation;

using Net;
using Net.Responses;
using Requests;
using Responses;
using System;
using System.Net;
using BELDERIX.API.Licensing.LicenseActivation.Enums;
using BELDERIX.API.Licensing.Authentication;

class LicenseActivationController
{

    private const string URIPATHACTIVATELICENSE = "register/v3/licenseactivation";

    internal LicenseActivationResult ActivateLicense(License license, Token token)
    {
        PostRequestsActivateLicense requestActivateLicense = new PostRequestsActivateLicense(license, token);
        HttpResponse response = PostActivateLicenseRequest(requestActivateLicense, URIPATHACTIVATELICENSE);
        if (response == null || response.IsNetworkError())
        {
            return new LicenseActivationResult()
            {
                Status = LicenseActivationState.NetworkError
            };
        }
        if (response.IsOk() == false)
        {
            // Both 401 and 403 map to Unauthorized; every other non-OK status becomes
            // UnknownError.
            if (response.StatusCode == HttpStatusCode.Unauthorized || response.StatusCode == HttpStatusCode.Forbidden)
            {
                return new LicenseActivationResult()
                {
                    Status = LicenseActivationState.Unauthorized
                };
            }
            return new LicenseActivationResult()
            {
                Status = LicenseActivationState.UnknownError
            };
        }
        PostResponseActivateLicense responseLicense = response.GetContent<PostResponseActivateLicense>();
        
        if (responseLicense == null)
        {
            return new LicenseActivationResult()
            {
                Status = LicenseActivationState.UnknownError
            };
        }
        // Success means only that the call worked. The license itself may still end up Expired or
        // NotValid, and then its signature is cleared so no earlier signature remains.
        if (responseLicense.LicenseIsValid())
        {
            license.Signature = responseLicense.LicenseSignature;
            license.State = BELDERIX.API.Licensing.Enums.LicenseState.Valid;
        }
        else
        {
            license.Signature = String.Empty;
            license.State = responseLicense.LicenseIsExpired() ? BELDERIX.API.Licensing.Enums.LicenseState.Expired : BELDERIX.API.Licensing.Enums.LicenseState.NotValid;
        }
        // Expiration and message are copied whatever the verdict was.
        license.ExpirationDate = responseLicense.LicenseExpiration;
        license.LicenseMessage = GetLicenseMessage(responseLicense);
        return new LicenseActivationResult()
        {
            License = license,
            Status = LicenseActivationState.Success
        };
    }
    /// <summary>
    /// The message carries the response's error code, typed Info for a valid license and Error
    /// otherwise.
    /// </summary>
    private LicenseMessage GetLicenseMessage(PostResponseActivateLicense response)
    {
        if (response.LicenseIsValid())
            return new LicenseMessage(response.ResponseInfo.ErrorCode, BELDERIX.API.Licensing.Enums.LicenseMessageTyp.Info, null);
        return new LicenseMessage(response.ResponseInfo.ErrorCode, BELDERIX.API.Licensing.Enums.LicenseMessageTyp.Error, null);
    }
    private HttpResponse PostActivateLicenseRequest(Net.Requests.RequestBase getMessage, string uriPath)
    {
        HttpWebClient webClient = new HttpWebClient();
        HttpResponse response = webClient.SendPostRequest(uriPath, getMessage);
        return response;
    }

}


class LicenseActivationResult
{
    internal Enums.LicenseActivationState Status { get; set; }
    internal License License { get; set; }
}
