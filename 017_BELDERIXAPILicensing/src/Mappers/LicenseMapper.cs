/*
 * Converts licenses between the domain License and the storage LicenseDAL, copying the same eight
 * properties in both directions so a round trip keeps them. A null input gives null. The version
 * travels between License.ProductVersionString and LicenseDAL.ProductVersion.
 */
using BELDERIX.API.Licensing.DAL;

namespace BELDERIX.API.Licensing.Mappers;

internal sealed class LicenseMapper
{
    internal LicenseDAL DomainToDal(License license)
    {
        if (license == null)
        {
            return null;
        }

        // Each call builds a new object and leaves the source unmodified.
        return new LicenseDAL()
        {
            UserName = license.UserName,
            ProductIdentifier = license.ProductIdentifier,
            ExpirationDate = license.ExpirationDate,
            LastExpirationWarningDate = license.LastExpirationWarningDate,
            Signature = license.Signature,
            Type = license.Type,
            ProductVersion = license.ProductVersionString,
            ProductName = license.ProductName,
        };
    }

    internal License DalToDomain(LicenseDAL licenseDAL)
    {
        if (licenseDAL == null)
        {
            return null;
        }

        return new License()
        {
            UserName = licenseDAL.UserName,
            ProductIdentifier = licenseDAL.ProductIdentifier,
            ExpirationDate = licenseDAL.ExpirationDate,
            LastExpirationWarningDate = licenseDAL.LastExpirationWarningDate,
            Signature = licenseDAL.Signature,
            Type = licenseDAL.Type,
            ProductVersionString = licenseDAL.ProductVersion,
            ProductName = licenseDAL.ProductName,
        };
    }
}
