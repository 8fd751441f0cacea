/*
 * Converts license data into the app's AvailableLicense model, either from a stored
 * AvailableLicenseDAL or from a License. Each result is tagged with the caller's IsLocal flag, and
 * both methods return null for null input instead of throwing.
 */
using BELDERIX.API.Licensing;
using BELDERIX.API.LicensingApp.DAL;
using BELDERIX.API.LicensingApp.Models;

namespace BELDERIX.API.LicensingApp.Mappers;

internal sealed class AvailableLicenseMapper
{
    internal AvailableLicense? DalToDomain(AvailableLicenseDAL? availableLicenseDAL, bool isLocal)
    {
        if (availableLicenseDAL == null)
        {
            return null;
        }
        return new AvailableLicense
        {
            ProductIdentifier = availableLicenseDAL.ProductIdentifier,
            ProductName = availableLicenseDAL.ProductName,
            LicenseType = availableLicenseDAL.LicenseType,
            ContractEnd = availableLicenseDAL.ContractEnd,
            LicenseExpiration = availableLicenseDAL.LicenseExpiration,
            ProductMajorVersion = availableLicenseDAL.ProductMajorVersion,
            IsLocal = isLocal
        };
    }

    /// <summary>
    /// Unlike DalToDomain, this leaves ContractEnd unset, so it keeps the model's default. The
    /// License's Type and ExpirationDate supply LicenseType and LicenseExpiration.
    /// </summary>
    internal AvailableLicense? LicenseToAvailableLicense(License? license, bool isLocal)
    {
        return license is null
            ? null
            : new AvailableLicense
            {
                ProductIdentifier = license.ProductIdentifier,
                ProductName = license.ProductName,
                LicenseType = license.Type,
                LicenseExpiration = license.ExpirationDate,
                ProductMajorVersion = license.ProductMajorVersion,
                IsLocal = isLocal
            };
    }
}
