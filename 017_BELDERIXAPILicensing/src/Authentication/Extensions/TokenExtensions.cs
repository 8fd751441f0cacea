/*
 * Decides whether a token can still be used, treating one that expires within the next ten seconds
 * as already unusable.
 */
using BELDERIX.API.Licensing.Authentication.Models;

namespace BELDERIX.API.Licensing.Authentication.Extensions
{
	internal static class TokenExtensions
	{
		private static readonly int TOKENMARGINMS = 10000;

		internal static bool IsValid(this Token token)
		{
			return (token != null && !string.IsNullOrEmpty(token.Value) && !token.IsExpired(TOKENMARGINMS));
		}
	}
}
