/*
 * Holds one available license's stored fields; AvailableLicenseMapper.DalToDomain copies each of
 * them onto the app's AvailableLicense model.
 */
namespace BELDERIX.API.LicensingApp.DAL;

using System;
using BELDERIX.API.Licensing.Enums;

public class AvailableLicenseDAL
{
    public string? ProductIdentifier { get; set; }
    public string? ProductName { get; set; }
    public LicenseType LicenseType { get; set; }
    public DateTime ContractEnd { get; set; }
    public DateTime? LicenseExpiration { get; set; }
    public int ProductMajorVersion { get; set; }
}
