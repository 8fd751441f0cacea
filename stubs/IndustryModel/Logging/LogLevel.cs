// Stand-in for the Industry Model's Autodesk.Map.IM.Logging.LogLevel: the level of a message shown to the user.
namespace Autodesk.Map.IM.Logging
{
    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error,
        Information,
        Warn,
        INF,
        LowPriority,
    }
}
