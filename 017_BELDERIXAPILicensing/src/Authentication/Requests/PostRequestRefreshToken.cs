/*
 * Builds the form fields for a token refresh request: the client id and secret, the refresh token
 * taken from an existing Token, and any scopes joined by AddScope. No headers are sent.
 */
using System.Collections.Generic;
using BELDERIX.API.Licensing.Net.Requests;

namespace BELDERIX.API.Licensing.Authentication.Requests
{
    internal class PostRequestRefreshToken : RequestBase
    {
        internal string ClientId { get; set; }
        internal string ClientSecret { get; set; }
        internal string RefreshToken { get; set; }
        internal string Scope { get; set; }

        /// <summary>
        /// The token must be non-null, and only its refresh token string is copied.
        /// </summary>
        public PostRequestRefreshToken(string clientId, string clientSecret, Token token)            
        {
            ClientId = clientId;
            ClientSecret = clientSecret;
            RefreshToken = token.RefreshToken;
        }   

        internal void AddScope(string scope)
        {
            if (string.IsNullOrEmpty(Scope))
            {
                Scope = scope;
            }
            else
            {
                Scope += ", " + scope;
            }
        }

        /// <summary>
        /// Scope stays null until AddScope is called, so without a scope it is sent as null.
        /// </summary>
        public override Dictionary<string, string> GetAttributes()
        {
            return new Dictionary<string, string>
            {
                { "ClientID", ClientId },
                { "ClientSecret", ClientSecret },
                { "RefreshToken", RefreshToken },
                { "Scope", Scope }
            };
        }

        public override Dictionary<string, string> GetHeaders()
        {
            return new Dictionary<string, string>();
        }
    }
}
