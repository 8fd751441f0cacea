/*
 * Registry storage that forwards license reads, signature checks and every licensee operation to a
 * LicenseRegistryStorage, while ignoring calls that write or delete licenses. ReadLicense still
 * runs the inner storage's logic, which deletes a product entry whose signature fails.
 */
using Microsoft.Win32;
using System.Security.Cryptography;
using BELDERIX.API.Licensing.Date;
using BELDERIX.API.Licensing.Log;
using BELDERIX.API.Licensing.Security.Cryptography;
using BELDERIX.API.Licensing.Enums;

namespace BELDERIX.API.Licensing.Registry
{
    public sealed class LicenseeWritableOnlyRegistryStorage : ILicenseLocalStorage
    {
        private LicenseRegistryStorage licenseLocalStorage = new LicenseRegistryStorage();

        /// <summary>
        /// This ILicenseLocalStorage is intended for storing only the licensee for the Licensee Server. Otherwise it is identic to LicenseRegistryStorage
        /// </summary>
        public License ReadLicense(License partlyInitializedLicense)
        {
            return licenseLocalStorage.ReadLicense(partlyInitializedLicense);
        }

        #region ILicenseLocalStorage

       
        public Licensee ReadLicensee()
        {
            return licenseLocalStorage.ReadLicensee();
        }

        public void WriteLicensee(Licensee licensee)
        {
            licenseLocalStorage.WriteLicensee(licensee);
        }

        public void DeleteLicensee()
        {
            licenseLocalStorage.DeleteLicensee();
        }

        /// <summary>
        /// Empty: no license is written, deleted or cleared through this storage.
        /// </summary>
        public void WriteLicense(License license)
        {
        }

        public void DeleteLicense(License license)
        {            
        }

        public void DeleteAllLicenses()
        {
        }
        public bool IsGenuine(License license)
        {
            return licenseLocalStorage.IsGenuine(license);
        }
        #endregion
    }
}
