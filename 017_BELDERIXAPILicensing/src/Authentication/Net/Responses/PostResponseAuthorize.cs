/*
 * Holds the authorize reply read from JSON: response info plus the access and refresh tokens with
 * their expiry times, each property bound to the JSON name of the same spelling.
 */
using BELDERIX.API.Licensing.Net.Responses;
using Newtonsoft.Json;
using System;

namespace BELDERIX.API.Licensing.Authentication.Net.Responses
{
	public sealed class PostResponseAuthorize
	{
		[JsonProperty("ResponseInfo")]
		public ResponseInfo ResponseInfo
		{
			get;
			set;
		}

		[JsonProperty("AccessToken")]
		public string AccessToken
		{
			get;
			set;
		}

		[JsonProperty("AccessTokenExpiration")]
		public DateTime AccessTokenExpiration
		{
			get;
			set;
		}

		[JsonProperty("RefreshToken")]
		public string RefreshToken
		{
			get;
			set;
		}

		[JsonProperty("RefreshTokenExpiration")]
		public DateTime RefreshTokenExpiration
		{
			get;
			set;
		}
	}
}
