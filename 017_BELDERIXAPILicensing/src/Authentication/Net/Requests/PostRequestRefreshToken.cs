/*
 * Builds the refresh request that sends a stored refresh token, the client id and secret, and the
 * requested scopes; it adds no extra headers.
 */
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.Net.Requests;
using System.Collections.Generic;

namespace BELDERIX.API.Licensing.Authentication.Net.Requests
{
	internal sealed class PostRequestRefreshToken : RequestBase
	{
		internal string ClientId
		{
			get;
			set;
		}

		internal string ClientSecret
		{
			get;
			set;
		}

		internal string RefreshToken
		{
			get;
			set;
		}

		internal string Scope
		{
			get;
			set;
		}

		internal PostRequestRefreshToken(string clientId, string clientSecret, Token token)
		{
			ClientId = clientId;
			ClientSecret = clientSecret;
			// Only the token's value is kept; its expiry and type are not sent.
			RefreshToken = token.Value;
		}

		internal void AddScope(string scope)
		{
			if(string.IsNullOrEmpty(Scope))
			{
				Scope = scope;
				return;
			}

			// Scopes are joined with a comma and a space, the same format the login request uses.
			Scope += ", " + scope;
		}

		protected internal override Dictionary<string, string> GetAttributes()
		{
			return new Dictionary<string, string>
			{
				{"ClientID", ClientId},
				{"ClientSecret", ClientSecret},
				{"RefreshToken", RefreshToken},
				{"Scope", Scope}
			};
		}

		protected internal override Dictionary<string, string> GetHeaders()
		{
			return new Dictionary<string, string>();
		}
	}
}
