/*
 * Gives access to the stored BelderixId. The constructor creates an AuthenticationStorage keyed by
 * ClientId, and the two public methods pass reading and removal straight through to it.
 */
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.Authentication.Storage;
using BELDERIX.IM.API.Properties;

namespace BELDERIX.IM.API.Authentication;

public class AuthenticationController
{
    // Declared before the properties that read them: static initialisers run in textual order.
    private static readonly string clientId = "YOUR_CLIENT_ID";
    private static readonly string clientSecret = "YOUR_CLIENT_SECRET";

    internal static string ClientId { get; } = clientId;
    internal static string ClientSecret { get; } = clientSecret;

    public AuthenticationController()
    {
        // Each controller instance gets its own storage object, bound to ClientId.
        authenticationStorage = new AuthenticationStorage(ClientId);
    }

    public BelderixId GetBelderixId()
    {
        return authenticationStorage.ReadBelderixId();
    }

    public bool RemoveBelderixId()
    {
        return authenticationStorage.RemoveBelderixId();
    }

    private AuthenticationStorage authenticationStorage;
}
