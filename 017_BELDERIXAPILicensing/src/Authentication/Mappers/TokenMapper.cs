/*
 * Converts tokens between the domain and file forms; the secret travels through ValueConfidential,
 * which JSON skips, rather than through Value.
 */
using BELDERIX.API.Licensing.Authentication.DAL;
using BELDERIX.API.Licensing.Authentication.Models;

namespace BELDERIX.API.Licensing.Authentication.Mappers
{
	internal sealed class TokenMapper
	{
		internal TokenDAL DomainToDal(Token token)
		{
			if(token == null)
				return null;

			return new TokenDAL
			{
				Value = token.Value,
				ValueConfidential = token.Value,
				Expiration = token.Expiration,
				Type = token.Type,
			};
		}

		internal Token DalToDomain(TokenDAL tokenDAL)
		{
			if(tokenDAL == null)
				return null;

			// IsChanged is set after Value, whose setter marks the token changed, so a loaded
			// token starts out unchanged.
			return new Token
			{
				Value = tokenDAL.ValueConfidential,
				Expiration = tokenDAL.Expiration,
				Type = tokenDAL.Type,
				IsChanged = false
			};
		}
	}
}
