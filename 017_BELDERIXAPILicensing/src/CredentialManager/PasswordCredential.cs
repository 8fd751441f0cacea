namespace BELDERIX.API.Licensing.CredentialManager;

/// <summary>
/// One entry of the credential store: a secret (Password) for a resource name and a user.
/// </summary>
public sealed class PasswordCredential
{
    public string Resource { get; set; }

    public string UserName { get; set; }

    public string Password { get; set; }
}
