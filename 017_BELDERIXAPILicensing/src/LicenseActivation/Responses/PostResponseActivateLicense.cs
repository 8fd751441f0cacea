/*
 * Deserialized activation reply. All three status checks compare ResponseInfo.ErrorCode with fixed
 * codes, so ResponseInfo must be set before any of them is called.
 */
namespace BELDERIX.API.Licensing.LicenseActivation.Responses;

using System;
using Newtonsoft.Json;
using Net.Responses;
public class PostResponseActivateLicense
{
    [JsonProperty("ResponseInfo")]
    public ResponseInfo ResponseInfo { get; set; }

    [JsonProperty("LicenseString")]
    public string LicenseString { get; set; }

    [JsonProperty("LicenseSignature")]
    public string LicenseSignature { get; set; }

    [JsonProperty("LicenseExpiration")]
    public DateTime LicenseExpiration { get; set; }

    public bool LicenseIsValid()
    {
        return ResponseInfo.ErrorCode == 22012;
    }

    public bool LicenseIsExpired()
    {
        return ResponseInfo.ErrorCode == 22007;
    }

    public bool Licensensed()
    {
        return ResponseInfo.ErrorCode != 22014;
    }
}
