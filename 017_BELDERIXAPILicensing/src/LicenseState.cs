/*
 * Explicit numeric values keep stored or serialized states meaningful if members are reordered.
 */
namespace BELDERIX.API.Licensing
{
    public enum LicenseState
    {
        Unknown = 0,
        Valid = 1,
        ValidShortBeforeExpiration = 2,
        ValidNotifyShortBeforeExpiration = 3,
        ValidationRequired = 4,
        Invalid = 5,
        Fraud = 6,
        Expired = 7,
        New = 8
    }
}
