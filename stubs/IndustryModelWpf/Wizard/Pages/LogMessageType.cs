// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages.LogMessageType: the
// kind of a wizard log message.
namespace Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages
{
    public enum LogMessageType
    {
        Default,
        Debug,
        Information,
        Warning,
        Error,
        Success,
        Message,
        Info = Information,
        Detail = Debug,
        Details = Debug,
        Normal = Default,
    }
}
