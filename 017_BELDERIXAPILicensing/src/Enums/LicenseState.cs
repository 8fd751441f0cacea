/*
 * License states with implicit values, so Valid is 0 and is the default.
 */
namespace BELDERIX.API.Licensing.Enums
{
    public enum LicenseState
    {
        Valid,
        Unvalidated,
        Invalid,
        Expired,
        NoLicense
    }
}
