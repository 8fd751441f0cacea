/*
 * JSON error body with type, title, detail, status and instance fields; each is nullable and stays
 * null when absent.
 */
using Newtonsoft.Json;
using System.Net;

namespace BELDERIX.API.Licensing.Net.Responses;

public class ProblemData
{
    [JsonProperty("type")]
    public string? Type { get; set; } = null;
    [JsonProperty("title")]
    public string? Title { get; set; } = null;
    [JsonProperty("detail")]
    public string? Detail { get; set; } = null;
    /// <summary>
    /// A numeric status such as 404 binds to HttpStatusCode.NotFound.
    /// </summary>
    [JsonProperty("status")]
    public HttpStatusCode? Status { get; set; } = null;
    [JsonProperty("instance")]
    public string? Instance { get; set; } = null;
}
