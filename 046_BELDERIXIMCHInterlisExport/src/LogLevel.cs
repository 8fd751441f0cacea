/*
 * Log message severities, numbered from Title (0) to Error (3).
 */
namespace BELDERIX.IM.CH.InterlisExport
{
    public enum LogLevel
    {
        Title = 0,
        Log = 1,
        Warning = 2,
        Error = 3
    }
}
