/*
 * Display modes for an information window, with Success as the 0 default.
 */
namespace BELDERIX.API.Licensing.Views.Enums
{
    public enum InformationViewMode
    {
        Success,
        SuccessSelfClose,
        Info,
        Warning,
        Error
    }
}
