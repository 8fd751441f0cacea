/*
 * Carries the license type and display product name to the expiration handlers.
 */
using BELDERIX.API.Licensing.Enums;

namespace BELDERIX.IM.API.Licensing
{
    internal class ExpirationActionData
    {
        internal LicenseType LicenseType { get; set; }
        internal string TranslatedProductName { get; set; }
    }
}
