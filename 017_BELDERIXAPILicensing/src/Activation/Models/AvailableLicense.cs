/*
 * Holds one license entry offered to the user: product, type, dates and major version. Whether it
 * counts as offline depends on LicenseType alone.
 */
using BELDERIX.API.Licensing.Activation.Requests;
using BELDERIX.API.Licensing.Enums;

namespace BELDERIX.API.Licensing.Activation.Models;

public class AvailableLicense
{
    public string? ProductIdentifier { get; set; }
    public string? ProductName { get; set; }
    public LicenseType LicenseType { get; set; }
    public DateTime? ContractEnd { get; set; }
    public DateTime? LicenseExpiration { get; set; }
    public int ProductMajorVersion { get; set; }

    public bool IsOfflineLicense
    {
        get
        {
            // Only TRIAL_OFF, ABO_OFF and NFR_OFF return true; ABO, FLEX, Server and Standalone
            // fall to default and count as not offline.
            switch (LicenseType)
            {
                case LicenseType.TRIAL_OFF:
                case LicenseType.ABO_OFF:
                case LicenseType.NFR_OFF:
                    return true;
                default:
                    return false;
            }
        }
    }
}
