/*
 * Signs in against the licensing server for a set of scope names and keeps a BelderixId's tokens
 * and granted scopes up to date. The public entry points try the stored access token, then the
 * refresh token, and then a login dialog driven by IAuthenticationInteractions, which repeats
 * after bad credentials until the user cancels. Before a login or refresh, the requested scopes
 * are merged with the id's recently used scopes. Scopes idle longer than the retention period are
 * dropped and the newest use per name is kept, so one token request covers both old and new
 * rights. Success changes the passed BelderixId in place; failures return only an
 * AuthenticationState, with no BelderixId.
 */
using BELDERIX.API.Licensing.Authentication.Extensions;
using BELDERIX.API.Licensing.Authentication.Net.Requests;
using BELDERIX.API.Licensing.Authentication.Net.Responses;
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.Authentication.Enums;
using BELDERIX.API.Licensing.Messages;
using BELDERIX.API.Licensing.Messages.Enums;
using BELDERIX.API.Licensing.Net.Requests;
using BELDERIX.API.Licensing.Net;
using BELDERIX.API.Licensing.Net.Responses;
using BELDERIX.API.Licensing.Authentication.UI;
using BELDERIX.API.Licensing.Views.Enums;

namespace BELDERIX.API.Licensing.Authentication.Controllers;

/// <summary>
/// Signs a user in for a set of scope names and keeps the tokens and scope list of a BelderixId
/// current, reusing a valid access token, then the refresh token, and only then prompting for a
/// login.
/// </summary>
public sealed class AuthenticationController
{
    #region Constants....................................................................................................

    private const string URIPATHAUTHENTICATE = @"authentication/v1/authorize";
    private const string URIPATHREFRESHTOKEN = @"authentication/v1/refreshtoken";

    #endregion


    #region Variables....................................................................................................

    private readonly string clientId;
    private readonly string clientSecret;

    /// <summary>
    /// Die Anzahl der Tage, wie lange ein Scope inaktiv sein darf bevor er aus der Liste der aktiven Scopes entfernt wird.
    /// Kann angepasst werden, wenn einer Anwendung die angeforderten Recht eine besonders lange Nutzungsperiode brauch,
    /// z.B. in einem Projekt wo das lizensierte Programm nur alle 60 Tage gestartet wird.
    /// </summary>
    private readonly int scopeRententionDays; // wie lange darf ein Scope inaktiv sein bevor er aus den erteilten Scopes entfernt wird

    #endregion


    #region Constructors.................................................................................................

    /// <summary>
    /// scopeRententionDays defaults to 60 and is read only by RemoveOutdatedScopes.
    /// </summary>
    public AuthenticationController(string clientId, string clientSecret, int scopeRententionDays = 60)
    {
        this.clientId = clientId;
        this.clientSecret = clientSecret;
        this.scopeRententionDays = scopeRententionDays;
    }

    #endregion


    #region Inteface.....................................................................................................

    /// <summary>
    /// Uses the built-in dialog with a Cancel button and closes its window after the whole flow
    /// returns, whatever the result.
    /// </summary>
    public AuthenticationResult AuthenticateUI(string[] scopes, BelderixId belderixId, bool showSettingsButton = true)
    {
        var authenticationInteractions = new AuthenticationInteractions(CancelButton.Cancel);

        authenticationInteractions.ShowSettingsButton = showSettingsButton;

        var authenticationResult = AuthenticateWithInteractions(scopes, authenticationInteractions, belderixId);

        authenticationInteractions.CloseWindow();

        return authenticationResult;
    }

    /// <summary>
    /// A null belderixId is replaced by a new one, so a first sign-in always ends in the login
    /// prompt.
    /// </summary>
    public AuthenticationResult AuthenticateWithInteractions(string[] scopes, IAuthenticationInteractions authenticationInteractions, BelderixId belderixId)
    {
        belderixId ??= new BelderixId();

        try
        {
            // Both token paths need every requested name to be among the stored scopes, so asking
            // for a new scope goes straight to the login dialog even with valid tokens. On this
            // path the requested scopes get a fresh last-used stamp, which keeps them from ageing
            // out.
            if (belderixId.AccessToken.IsValid() && ScopeMatches(scopes, belderixId.Scopes))
            {
                belderixId.ScopesUpdateLastusedDate(scopes);
                return new AuthenticationResult { BelderixId = belderixId, State = AuthenticationState.Success };
            }

            if (belderixId.RefreshToken.IsValid() && ScopeMatches(scopes, belderixId.Scopes))
            {
                var result = RefreshToken(belderixId, scopes);
                // Any other refresh outcome, including NetworkError and UnknownError, is returned
                // as it is; only a rejected refresh token falls through to the login dialog.
                if (result.State != AuthenticationState.InvalidRefreshtoken)
                {
                    return result;
                }
            }

            return UserLoginWithInteractions(scopes, authenticationInteractions, belderixId, false);
        }
        catch (Exception e)
        {
            return new AuthenticationResult { State = AuthenticationState.UnknownError };
        }
    }

    #endregion


    #region Internal.....................................................................................................

    /// <summary>
    /// On success the id gets the typed user name, fresh tokens, the merged scope list and
    /// IsVerified. Only the requested scopes get a new last-used stamp, so older merged scopes keep
    /// ageing toward removal.
    /// </summary>
    internal AuthenticationResult UserLogin(Credentials credentials, BelderixId belderixId, string[] scopes)
    {
        if (credentials == null)
        {
            throw new ArgumentNullException(@"credential can not be Null", "credential");
        }

        if (string.IsNullOrEmpty(credentials.UserName))
        {
            throw new ArgumentNullException(@"credentials.UserName can not be Null or Empty", "credentials.UserName");
        }

        if (scopes == null || scopes.Length == 0)
        {
            throw new ArgumentNullException(@"scopes can not be Null or Empty", nameof(scopes));
        }

        // Passing true lets UnionScopes use the refresh token to check whether stored scopes
        // beyond the requested ones are still granted, before they are sent with the login.
        var allScopes = UnionScopes(scopes.Select(elem => new Scope(elem)).ToList(), belderixId.Scopes, belderixId, true);

        var authorizeRequest = new PostRequestAuthorize(clientId, clientSecret, credentials);
        authorizeRequest.Scope = GetScopesString(allScopes);

        var response = PostAuthorizeRequest(authorizeRequest, URIPATHAUTHENTICATE);

        if (response == null || response.IsNetworkError())
        {
            return new AuthenticationResult { State = AuthenticationState.NetworkError };
        }

        if (!response.IsOk())
        {
            var problem = response.GetProblemData();

            // The server marks bad credentials with the problem title "NORLAVAN-21014"; only that title
            // makes the dialog ask again, and every other failure ends the login.
            if (problem != null && problem.Title.Equals("NORLAVAN-21014", StringComparison.InvariantCultureIgnoreCase))
            {
                return new AuthenticationResult { State = AuthenticationState.InvalidLogin };
            }

            return new AuthenticationResult { State = AuthenticationState.UnknownError };
        }

        var responseContent = response.GetContent<PostResponseAuthorize>();

        if (responseContent == null)
        {
            return new AuthenticationResult { State = AuthenticationState.UnknownError };
        }

        belderixId = UpdateBelderixId(belderixId, credentials.UserName, responseContent, allScopes);
        belderixId.IsVerified = true;
        belderixId.ScopesUpdateLastusedDate(scopes);

        return new AuthenticationResult { BelderixId = belderixId, State = AuthenticationState.Success };
    }

    /// <summary>
    /// Renews both tokens for the merged scope list without user input; the id keeps its name and
    /// its scope list is replaced. UnionScopes also calls this with the stored scopes alone.
    /// </summary>
    internal AuthenticationResult RefreshToken(BelderixId belderixId, string[] scopes)
    {
        if (belderixId == null)
        {
            throw new ArgumentNullException(@"belderixId can not be Null", nameof(belderixId));
        }

        if (string.IsNullOrEmpty(belderixId.Name))
        {
            throw new ArgumentNullException(@"belderixId.Name can not be Null or Empty", "belderixId.Name");
        }

        if (belderixId.RefreshToken == null)
        {
            throw new ArgumentNullException(@"belderixId.RefreshToken can not be Null", "belderixId.RefreshToken");
        }

        if (scopes == null || scopes.Length == 0)
        {
            throw new ArgumentNullException(@"scopes can not be Null or Empty", nameof(scopes));
        }

        // Passing false keeps UnionScopes from calling RefreshToken again, which would otherwise
        // recurse.
        var allScopes = UnionScopes(scopes.Select(elem => new Scope(elem)).ToList(), belderixId.Scopes, belderixId, false);

        var authorizeRequest = new PostRequestRefreshToken(clientId, clientSecret, belderixId.RefreshToken);
        authorizeRequest.Scope = GetScopesString(allScopes);

        var response = PostAuthorizeRequest(authorizeRequest, URIPATHREFRESHTOKEN);

        if (response == null || response.IsNetworkError())
        {
            return new AuthenticationResult { State = AuthenticationState.NetworkError };
        }

        if (!response.IsOk())
        {
            var problem = response.GetProblemData();

            // The title "NORLAVAN-21015" means the refresh token was rejected, which sends the caller
            // on to the login prompt.
            if (problem != null && problem.Title.Equals("NORLAVAN-21015", StringComparison.InvariantCultureIgnoreCase))
            {
                return new AuthenticationResult { State = AuthenticationState.InvalidRefreshtoken };
            }

            return new AuthenticationResult { State = AuthenticationState.UnknownError };
        }

        var responseContent = response.GetContent<PostResponseAuthorize>();

        if (responseContent == null)
        {
            return new AuthenticationResult { State = AuthenticationState.UnknownError };
        }

        belderixId = UpdateBelderixId(belderixId, responseContent, allScopes);
        belderixId.IsVerified = true;
        belderixId.ScopesUpdateLastusedDate(scopes);

        return new AuthenticationResult { BelderixId = belderixId, State = AuthenticationState.Success };
    }

    #endregion


    #region Private......................................................................................................

    /// <summary>
    /// Example: requested [a] and stored [a used 2 days ago, b used 10 days ago, c used 90 days
    /// ago], with 60 retention days. c is dropped and the union is [a, b]. With the check on and a
    /// refresh token value, RefreshToken runs for [a, b]. Success, NetworkError or UnknownError
    /// keep [a, b], and any other failure falls back to [a]. Without a refresh token value, the
    /// extra scopes are dropped at once. A successful check has already replaced the id's tokens
    /// and scopes.
    /// </summary>
    private List<Scope> UnionScopes(List<Scope> requestedScopes, List<Scope> recentScopes, BelderixId belderixId, bool checkRecentScopesWithRefreshtoken = false)
    {
        var cleanedUpScopes = RemoveOutdatedScopes(recentScopes);
        requestedScopes = DistinctTakeNewer(requestedScopes);
        cleanedUpScopes = DistinctTakeNewer(cleanedUpScopes);
        var allScopes = UnionTakeNewer(requestedScopes, cleanedUpScopes);

        // The union holds every requested name once, so the counts differ only when stored scopes
        // add names the request lacks.
        if (checkRecentScopesWithRefreshtoken && allScopes.Count != requestedScopes.Count)
        {
            if (string.IsNullOrEmpty(belderixId.RefreshToken?.Value))
            {
                return requestedScopes;
            }

            var refreshTokenResult = RefreshToken(belderixId, cleanedUpScopes.Select(elem => elem.Name).ToArray());

            if (refreshTokenResult.State is AuthenticationState.NetworkError or AuthenticationState.UnknownError)
            {
                return allScopes; // statt Fehler mit alter ScopeListe arbeiten
            }

            if (refreshTokenResult.State != AuthenticationState.Success)
            {
                return requestedScopes; // der Refreshtoken ist nicht gültig, mit angeforderten Scopes weiterarbeiten
            }
        }

        return allScopes;
    }

    /// <summary>
    /// Zeigt einen Anmeldedialog an und versucht die Anmeldung durchzuführen.
    /// </summary>
    private AuthenticationResult UserLoginWithInteractions(string[] scopes, IAuthenticationInteractions authenticationInteractions, BelderixId belderixId, bool showInvalidCredentialsMessage)
    {
        // The user name field is prefilled from the id; a new id gets an empty string instead of
        // null.
        var credentials = new Credentials() { UserName = belderixId.Name ?? string.Empty };

        if (authenticationInteractions.ShowLogin(credentials, showInvalidCredentialsMessage))
        {
            var result = UserLogin(credentials, belderixId, scopes);
            // The password is removed right after the attempt, before the result is checked.
            credentials.DeletePassword();

            if (result.State != AuthenticationState.InvalidLogin)
            {
                return result;
            }

            // Each wrong-credential attempt reopens the dialog with the error notice shown. The
            // loop ends only on cancel or on any server answer other than InvalidLogin, and each
            // failed try adds one level of recursion.
            return UserLoginWithInteractions(scopes, authenticationInteractions, belderixId, true);
        }

        return new AuthenticationResult() { State = AuthenticationState.Cancelled };
    }

    /// <summary>
    /// Refresh overload: replaces both tokens and the scope list but leaves Name untouched.
    /// </summary>
    private BelderixId UpdateBelderixId(BelderixId belderixId, PostResponseAuthorize postResponseAuthorize, List<Scope> scopes)
    {
        belderixId.AccessToken = new Token(postResponseAuthorize.AccessToken, postResponseAuthorize.AccessTokenExpiration, TokenType.AccessToken);
        // Refreshtoken erneuern
        belderixId.RefreshToken = new Token(postResponseAuthorize.RefreshToken, postResponseAuthorize.RefreshTokenExpiration, TokenType.RefreshToken);
        belderixId.Scopes = scopes;

        return belderixId;
    }

    /// <summary>
    /// Login overload: same as the refresh one, but also stores the name the user typed.
    /// </summary>
    private BelderixId UpdateBelderixId(BelderixId belderixId, string name, PostResponseAuthorize postResponseAuthorize, List<Scope> scopes)
    {
        belderixId.Name = name;
        belderixId.AccessToken = new Token(postResponseAuthorize.AccessToken, postResponseAuthorize.AccessTokenExpiration, TokenType.AccessToken);
        belderixId.RefreshToken = new Token(postResponseAuthorize.RefreshToken, postResponseAuthorize.RefreshTokenExpiration, TokenType.RefreshToken);
        belderixId.Scopes = scopes;

        return belderixId;
    }

    private HttpResponse PostAuthorizeRequest(RequestBase postRequest, string uriPath)
    {
        var webClient = new HttpWebClient();
        return webClient.SendPostRequest(uriPath, postRequest);
    }

    /// <summary>
    /// A scope survives while its last use plus scopeRententionDays lies in the future. With 60
    /// days, one used 59 days ago stays and one used 61 days ago is dropped. Null input gives an
    /// empty list, never null.
    /// </summary>
    private List<Scope> RemoveOutdatedScopes(List<Scope> scopes)
    {
        if (scopes == null)
        {
            return new List<Scope>();
        }

        return scopes.Where(elem => elem.Lastused.AddDays(scopeRententionDays) > DateTime.Now).ToList();
    }

    /// <summary>
    /// Sorting by name puts equal names side by side, so one pass keeps, per name, the entry with
    /// the latest Lastused; on equal times the earlier one in sort order stays. Example: [b 3 days
    /// ago, a 5 days ago, a 1 day ago] gives [a 1 day ago, b 3 days ago]. The list must not be
    /// null; an empty one is returned as it is.
    /// </summary>
    private List<Scope> DistinctTakeNewer(List<Scope> scopes)
    {
        if (scopes.Count == 0)
        {
            return scopes;
        }

        var distinctScopes = new List<Scope>();
        var arrSortedByNamscopes = scopes.OrderBy(elem => elem.Name).ToArray();

        var currentScope = arrSortedByNamscopes[0];
        for (var i = 1; i < arrSortedByNamscopes.Length; i++)
        {
            var nextScope = arrSortedByNamscopes[i];
            if (currentScope.Name.Equals(nextScope.Name))
            {
                if (nextScope.Lastused > currentScope.Lastused)
                {
                    currentScope = nextScope;
                }
            }
            else
            {
                distinctScopes.Add(currentScope);
                currentScope = nextScope;
            }
        }

        distinctScopes.Add(currentScope);

        return distinctScopes;
    }

    /// <summary>
    /// Names found in both lists take the entry with the later Lastused, and scopes2 wins ties. The
    /// order is scopes1's order first, then names found only in scopes2. Example: [a, b] with [b
    /// newer, c] gives [a, b from scopes2, c].
    /// </summary>
    private List<Scope> UnionTakeNewer(List<Scope> scopes1, List<Scope> scopes2)
    {
        var allScopes = new List<Scope>();

        foreach (var scopeFrom1 in scopes1)
        {
            var scopeFrom2 = scopes2.FirstOrDefault(elem => elem.Name.Equals(scopeFrom1.Name));

            if (scopeFrom2 == null)
            {
                allScopes.Add(scopeFrom1);
            }
            else
            {
                allScopes.Add(scopeFrom1.Lastused > scopeFrom2.Lastused ? scopeFrom1 : scopeFrom2);
            }
        }

        var onlyScope2 = scopes2.Where(elem2 => !scopes1.Any(elem1 => elem2.Name.Equals(elem1.Name))).ToList();

        allScopes.AddRange(onlyScope2);

        return allScopes;
    }

    /// <summary>
    /// Joins the names with single spaces; for example, [read, write] becomes "read write".
    /// </summary>
    private string GetScopesString(IEnumerable<Scope> scopes)
    {
        return string.Join(" ", scopes.Select(elem => elem.Name));
    }

    /// <summary>
    /// True when every requested name appears among the available scopes by exact, case-sensitive
    /// match; an empty request always matches.
    /// </summary>
    private bool ScopeMatches(string[] requestedScopes, List<Scope> availableScopes)
    {
        foreach (var requestedScope in requestedScopes)
        {
            if (!availableScopes.Any(elem => elem.Name.Equals(requestedScope)))
            {
                return false;
            }
        }

        return true;
    }

    #endregion
}
