/*
 * Kinds of reaction tied to an error message; CancelAction is zero, the default.
 */
namespace BELDERIX.API.Licensing.Enums;

public enum ErrorActionMessageType
{
    CancelAction,
    DisableFunction,
    QuitApplication,
    InformationOnly
}
