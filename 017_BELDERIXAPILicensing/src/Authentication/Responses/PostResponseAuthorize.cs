/*
 * Holds the authorization reply that Newtonsoft.Json deserializes, matching each property to the
 * JSON field named in its JsonProperty attribute. Token's constructor copies both tokens and their
 * expirations from it.
 */
using BELDERIX.API.Licensing.Net.Responses;
using Newtonsoft.Json;
using System;

namespace BELDERIX.API.Licensing.Authentication.Responses
{
    public class PostResponseAuthorize
    {
        [JsonProperty("ResponseInfo")]
        public ResponseInfo ResponseInfo { get; set; }

        [JsonProperty("AccessToken")]
        public string AccessToken { get; set; }

        /// <summary>
        /// If this field is missing, the value stays at DateTime.MinValue.
        /// </summary>
        [JsonProperty("AccessTokenExpiration")]
        public DateTime AccessTokenExpiration { get; set; }
        
        [JsonProperty("RefreshToken")]
        public string RefreshToken { get; set; }
        
        [JsonProperty("RefreshTokenExpiration")]
        public DateTime RefreshTokenExpiration { get; set; }
    }
}
