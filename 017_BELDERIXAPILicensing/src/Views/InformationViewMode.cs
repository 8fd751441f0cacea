/*
 * Information view modes: the kind of outcome, and whether closing or correction is allowed.
 */
using System.Windows;

namespace BELDERIX.API.Licensing.Views
{
    public enum InformationViewMode
    {
        SuccessLongNotClosable = 0,
        SuccessQuickClosable = 1,
        ErrorUserChangeable = 2,
        ErrorUserNotChangeable = 3,
        Warning = 4
    }
}
