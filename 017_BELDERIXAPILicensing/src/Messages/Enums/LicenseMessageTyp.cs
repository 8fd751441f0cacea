/*
 * Severity of a license message; Warning is zero, the default.
 */
namespace BELDERIX.API.Licensing.Messages.Enums;

public enum LicenseMessageTyp
    {
        Warning,
        Error,
        Info,
        Success
    }
