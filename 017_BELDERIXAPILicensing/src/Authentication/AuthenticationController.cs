/*
 * Gets an access token for a requested scope, trying three sources in order.
 * AuthenticateBelderixId first reuses a stored token whose user matches the BelderixId and whose
 * scopes cover the request. If that fails it tries a refresh-token exchange, and finally an
 * interactive login through ILicenseInteractions. Login and refresh both post through
 * PostAuthorizeRequest and turn the HTTP outcome into an AuthenticationState inside an
 * AuthenticationResult. A successful login marks the BelderixId verified and saves it, while a
 * refresh keeps the user id of the old token.
 */
namespace BELDERIX.API.Licensing.Authentication;

using Net;
using Net.Requests;
using Net.Responses;
using Responses;
using Requests;
using global::Newtonsoft.Json.Linq;
using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Diagnostics;
using BELDERIX.API.Licensing.Authentication.Enums;

class AuthenticationController           
{

    /// <summary>
    /// Margin passed to both expiry checks, so a token that would expire within the next 10 seconds
    /// counts as already expired.
    /// </summary>
    const int TOKENMARGINMS = 10000; // 10 sec
    const string URIPATHAUTHENTICATE = "authentication/v1/authorize";
    const string URIPATHREFRESHTOKEN = "authentication/v1/refreshtoken";

    const string CLIENTID = "YOUR_CLIENT_ID";
    const string CLIENTSECRET = "YOUR_CLIENT_SECRET";


    /// <summary>
    /// Never throws: any exception from the checks, the refresh or the login is turned into an
    /// UnknownError result.
    /// </summary>
    internal AuthenticationResult AuthenticateBelderixId(string scope, ILicenseInteractions licenceInteractions, BelderixId belderixId, bool showSettingsButton, Token tokenIn = null)
    {
        // A stored token is ignored unless its user matches the BelderixId user, ignoring case.
        if (tokenIn == null || String.IsNullOrEmpty(tokenIn.UserId) || belderixId == null || String.IsNullOrEmpty(belderixId.UserId) || !tokenIn.UserId.Equals(belderixId.UserId,StringComparison.CurrentCultureIgnoreCase))
            tokenIn = null;
        try
        {
            if (tokenIn != null)
            {
                // First choice is the stored access token, returned unchanged. It must be present,
                // not expiring within the margin, and its scopes must include every requested
                // scope.
                if (!String.IsNullOrEmpty(tokenIn.AccessToken) && !tokenIn.AccessTokenIsExpired(TOKENMARGINMS) && (ScopeMatches(scope, tokenIn.Scope)))
                {
                    return new AuthenticationResult()
                    {
                        Token = tokenIn,
                        Status = AuthenticationState.Success
                    };
                }
                // Second choice is a refresh. Only InvalidRefreshtoken falls through to the
                // interactive login; a network or other error is returned as it is, so the user is
                // not prompted in that case.
                if (!String.IsNullOrEmpty(tokenIn.RefreshToken) && !tokenIn.RefreshTokenIsExpired(TOKENMARGINMS) && (ScopeMatches(scope, tokenIn.Scope)))
                {
                    AuthenticationResult authenticationResult = RefreshToken(tokenIn, scope);
                    if (authenticationResult.Status != AuthenticationState.InvalidRefreshtoken)
                        return authenticationResult;
                }
            }
            // No usable token remains, so the user is prompted; false means the first dialog shows
            // no invalid-credentials message.
            return UserLogin(scope, belderixId, licenceInteractions, false, showSettingsButton);
        }
        catch
        {
            return new AuthenticationResult()
            {
                Status = AuthenticationState.UnknownError
            };
        }
    }

    /// <summary>
    /// Shows the login dialog, posts the credentials and converts the reply. On the
    /// invalid-credentials problem it calls itself with showInvalidCredentialsMessage set to true.
    /// The dialog therefore reappears with that message until the user succeeds or cancels, or
    /// another error occurs. Each round builds a new Credentials object.
    /// </summary>
    private AuthenticationResult UserLogin(string scope, BelderixId belderixId, ILicenseInteractions licenceInteractions, bool showInvalidCredentialsMessage, bool showSettingsButton)
    {
        var credentials = new Credentials()
        {
            BelderixId = belderixId
        };

        // ShowLogin gets the same credentials object that is posted next; a false result ends in
        // Cancelled without any network call.
        if (licenceInteractions.ShowLogin(credentials, showSettingsButton, showInvalidCredentialsMessage))
        {
            PostRequestAuthorize requestAutorize = new PostRequestAuthorize(CLIENTID, CLIENTSECRET, credentials);
            requestAutorize.Scope = scope;
            HttpResponse response = PostAuthorizeRequest(requestAutorize, URIPATHAUTHENTICATE);
            // The password is wiped straight after the post and before the response is inspected,
            // so every return path below leaves it cleared.
            credentials.DeletePassword();
            if (response == null || response.IsNetworkError())
            {
                return new AuthenticationResult()
                {
                    Status = AuthenticationState.NetworkError
                };
            }
            if (response.IsOk() == false)
            {
                ProblemData problem = response.GetProblemData();
                if (problem != null && problem.Title.Equals("NORLAVAN-21014", StringComparison.InvariantCultureIgnoreCase)) // Invalid credentials
                {
                    return UserLogin(scope, belderixId, licenceInteractions, true, showSettingsButton);
                }
                return new AuthenticationResult()
                {
                    Status = AuthenticationState.UnknownError
                };
            }
            PostResponseAuthorize responseAuthorize = response.GetContent<PostResponseAuthorize>();
            if (responseAuthorize == null)
            {
                return new AuthenticationResult()
                {
                    Status = AuthenticationState.UnknownError
                };
            }
            belderixId.IsVerified = true;                       // UserLogin was successfull, BelderixId is now Verified
            // Persists the verified flag, so the next Load from the registry sees this user as
            // verified.
            belderixId.Save();
            // The token carries the BelderixId user, which lets a later AuthenticateBelderixId
            // match it. Its Scope is the requested string, not a value read from the server reply.
            return new AuthenticationResult()
            {
                Token = new Token(responseAuthorize, belderixId.UserId)
                {
                    Scope = scope
                },
                Status = AuthenticationState.Success
            };
        }
        else
        {
            return new AuthenticationResult()
            {
                Status = AuthenticationState.Cancelled
            };
        }
    }

    /// <summary>
    /// Exchanges the refresh token for a new token. The problem title checked below is the only
    /// failure AuthenticateBelderixId treats as a reason to fall back to login.
    /// </summary>
    private AuthenticationResult RefreshToken(Token tokenToRefresh, string scope)
    {
        PostRequestRefreshToken requestRefresh = new PostRequestRefreshToken(CLIENTID, CLIENTSECRET, tokenToRefresh);
        requestRefresh.Scope = scope;
        HttpResponse response = PostAuthorizeRequest(requestRefresh, URIPATHREFRESHTOKEN);
        if (response == null || response.IsNetworkError())
        {
            return new AuthenticationResult()
            {
                Status = AuthenticationState.NetworkError
            };
        }
        if (response.IsOk() == false)
        {
            ProblemData problem = response.GetProblemData();
            if (problem != null && problem.Title.Equals("NORLAVAN-21015", StringComparison.InvariantCultureIgnoreCase)) // Invalid Refreshtoken
            {
                return new AuthenticationResult()
                {
                    Status = AuthenticationState.InvalidRefreshtoken
                };
            }
            return new AuthenticationResult()
            {
                Status = AuthenticationState.UnknownError
            };
        }
        PostResponseAuthorize responseAuthorize = response.GetContent<PostResponseAuthorize>();
        if (responseAuthorize == null)
        {
            return new AuthenticationResult()
            {
                Status = AuthenticationState.UnknownError
            };
        }
        // The new token keeps the user id of the token being refreshed, because no BelderixId is
        // involved here.
        return new AuthenticationResult()
        {
            Token = new Token(responseAuthorize, tokenToRefresh.UserId)
            {
                Scope = scope
            },
            Status = AuthenticationState.Success
        };
    }

    /// <summary>
    /// Used by both login and refresh and creates a new HttpWebClient for each request; the callers
    /// handle null and network-error responses.
    /// </summary>
    private HttpResponse PostAuthorizeRequest(RequestBase postRequest, string uriPath)
    {
        HttpWebClient webClient = new HttpWebClient();
        HttpResponse response = webClient.SendPostRequest(uriPath, postRequest);
        return response;
    }
    /// <summary>
    /// Returns true when every space-separated requested scope is among the available ones,
    /// compared in lower case with empty entries dropped. Example: requested "Read  write" gives
    /// read and write, and available "WRITE read admin" gives write, read and admin, so the result
    /// is true. An empty requested string also returns true.
    /// </summary>
    private bool ScopeMatches(string requestedScopes, string availableScopes)
    {
        IEnumerable<string> requestedScopeList = requestedScopes.Split(' ').Where(s => (!String.IsNullOrEmpty(s))).Select(s => s.ToLower().Trim());
        // This is a lazy query, so it is evaluated again by each Contains call in the loop below.
        IEnumerable<string> availableScopeList = availableScopes.Split(' ').Where(s => (!String.IsNullOrEmpty(s))).Select(s => s.ToLower().Trim());
        foreach (var requestedScope in requestedScopeList)
        {
            if (!availableScopeList.Contains(requestedScope))
            {
                return false;
            }
        }
        return true;
    }
}


/// <summary>
/// In AuthenticationController, Token is set only when Status is Success.
/// </summary>
class AuthenticationResult
{
    internal Token Token { get; set; }
    internal AuthenticationState Status { get; set; }
}
