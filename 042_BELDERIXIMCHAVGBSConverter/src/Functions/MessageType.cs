/*
 * Severity of a message; declaration order gives Info = 0 through Success = 3.
 */
namespace BELDERIX.IM.CH.AVGBS.Converter.Functions
{
    public enum MessageType
    {
        Info,
        Warning,
        Error,
        Success
    }
}
