/*
 * Holds the stored licensee before and after a licensee update.
 */
using BELDERIX.API.Licensing;

namespace BELDERIX.API.LicensingApp
{
    public class LicenseeUpdaterResult
    {
        public Licensee BeforeUpdateLicensee { get; set; }
        public Licensee AfterUpdateLicensee { get; set; }
    }
}
