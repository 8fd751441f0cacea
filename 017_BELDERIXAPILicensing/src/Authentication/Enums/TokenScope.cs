/*
 * Holds the scope strings a token can be requested for, each written as a fixed "area:action"
 * text.
 */
namespace BELDERIX.API.Licensing.Authentication.Enums
{
	public static class TokenScope
	{
		public static string LicenseActivate { get; } = "license:activate";
		public static string Login { get; } = "auth:login";
		public static string LicenseInfo { get; } = "license:info";
	}
}
