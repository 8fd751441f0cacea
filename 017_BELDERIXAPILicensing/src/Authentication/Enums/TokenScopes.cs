namespace BELDERIX.API.Licensing.Authentication.Enums
{
    /// <summary>
    /// BELDERIX token-scopes specify which BELDERIX products and/or services your application is authorized to access on behalf of the user.
    /// </summary>
    public static class TokenScopes
    {
        /// <summary>
        /// Activate a license
        /// </summary>
        public static string LicenseActivate { get; } = "license:activate"; //NOSONAR
    }
}
