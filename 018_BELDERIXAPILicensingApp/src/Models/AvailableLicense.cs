/*
 * Extends the library's license model with a type title and a local-source flag.
 */
namespace BELDERIX.API.LicensingApp.Models;

using BELDERIX.API.Licensing.Enums;

public class AvailableLicense : BELDERIX.API.Licensing.Activation.Models.AvailableLicense
{
    public string LicenseTypeTitle => LicenseType.GetTitle();
    public bool IsLocal { get; set; }
}
