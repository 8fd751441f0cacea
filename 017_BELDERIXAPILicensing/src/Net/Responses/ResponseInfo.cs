/*
 * JSON result carrying a numeric error code and message under the exact names ErrorCode and
 * ErrorMessage.
 */
using Newtonsoft.Json;

namespace BELDERIX.API.Licensing.Net.Responses;

public class ResponseInfo
{
    [JsonProperty("ErrorCode")]
    public int ErrorCode { get; set; }
    [JsonProperty("ErrorMessage")]
    public string ErrorMessage { get; set; }
}
