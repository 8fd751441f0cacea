/*
 * Which cancel-style button a view offers; Cancel is zero, the default.
 */
namespace BELDERIX.API.Licensing.Views.Enums;

public enum CancelButton
{
    Cancel,

    Disable,

    Quit
}
