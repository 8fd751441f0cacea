/*
 * Button sets for a message view; Ok is zero and None comes last.
 */
namespace BELDERIX.API.Licensing.Views.Enums;

public enum MessageButtons
{
    Ok,

    Cancel,

    Disable,

    Quit,

    RetryOk,

    RetryCancel,

    RetryDisable,

    RetryQuit,

    None
}
