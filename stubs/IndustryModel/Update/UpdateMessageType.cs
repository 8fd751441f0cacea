// Stand-in for the Industry Model's Autodesk.Map.IM.Update.UpdateMessageType: the kinds of message of
// a data model update.
namespace Autodesk.Map.IM.Update
{
    public enum UpdateMessageType
    {
        Information,
        Detail,
        Warning,
        Error,
        Info = Information,
        ChangeInfo = Detail,
        ErrorMessage = Error,
        Attention = Warning,
        LOG_INFO_MSG = Information,
        LOG_ERROR_MSG = Error,
        Report,
    }
}
