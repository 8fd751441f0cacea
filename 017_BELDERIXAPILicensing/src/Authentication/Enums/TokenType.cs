namespace BELDERIX.API.Licensing.Authentication.Enums;

/// <summary>
/// The numeric values are set explicitly so that stored or transmitted numbers stay stable.
/// </summary>
public enum TokenType
{
        /// <summary>
        /// A short-lived token used to access protected resources. 
        /// Includes user identity and roles.
        /// </summary>
        AccessToken = 0,

        /// <summary>
        /// A long-lived token used to obtain a new access token. 
        /// Typically issued by an identity provider, cannot be used as access token, 
        /// and still requires validation against the authority.
        /// </summary>
        RefreshToken = 1
    }
