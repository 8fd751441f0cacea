/*
 * Holds one API error as a key, a message and an arbitrary context object, all of which can be
 * changed after construction.
 */
namespace BELDERIX.IM.API.Data
{
    public sealed class ApiError
    {
        public ApiError(string key, string message, object contextData)
        {
            Key = key;
            Message = message;
            ContextData = contextData;
        }

        public string Key { get; set; }

        public string Message { get; set; }

        public object ContextData { get; set; }
    }
}
