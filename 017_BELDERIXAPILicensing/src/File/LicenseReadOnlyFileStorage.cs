/*
 * Reads licenses from a per-user JSON .lic file in the roaming application data folder and checks
 * each one against an RSA signature. Licensee data and all cleanup go through a registry-backed
 * storage. A single shared instance caches the parsed file entries under a lock and reloads them
 * only when the licensee's SupportId changes. ReadLicense picks the entry with the latest
 * expiration for the product, or for "All", at the same major version, and copies it onto the
 * license. It then checks the signature and the expiry. A missing or unparseable file, or a bad
 * signature, marks the license as fraud and deletes the registry licensee and licenses. The five
 * write and delete operations of the storage interface do nothing here.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using System.Security.Cryptography;
using BELDERIX.API.Licensing.Date;
using BELDERIX.API.Licensing.Log;
using BELDERIX.API.Licensing.Security.Cryptography;
using BELDERIX.API.Licensing.Enums;
using BELDERIX.API.Licensing.Registry;

namespace BELDERIX.API.Licensing.File
{
    public class LicenseReadOnlyFileStorage : ILicenseLocalStorage
    {
        /// <summary>
        /// Created lazily by GetInstance; the constructor is private, so GetInstance is the only
        /// way to obtain the storage.
        /// </summary>
        static LicenseReadOnlyFileStorage instance = null;
        static readonly object singletonLock = new object();
        /// <summary>
        /// Guards FileLicenses, FileLicensesLoaded and SupportId, so two threads can't load the
        /// file at once or see a half-updated cache.
        /// </summary>
        static readonly object fileLicenseLock = new object();

        /// <summary>
        /// A file entry with this product identifier matches every product in ReadLicense.
        /// </summary>
        readonly string ProductIdentifierAll = "All";
        /// <summary>
        /// Licensee reads and the fraud cleanup (deleting the licensee and all licenses) are
        /// delegated to this registry storage.
        /// </summary>
        ILicenseLocalStorage licenseRegistryStorage = new LicenseRegistryStorage();

        private List<FileLicense> FileLicenses
        {
            get; set;
        }

        private bool FileLicensesLoaded
        {
            get; set;
        }

        /// <summary>
        /// SupportId of the licensee whose file is cached. A different SupportId on the next call
        /// forces a reload from that licensee's own file.
        /// </summary>
        private string SupportId
        {
            get; set;
        }

        private LicenseReadOnlyFileStorage()
        {
        }

        /// <summary>
        /// Every call takes the lock, so concurrent first calls still create only one instance.
        /// </summary>
        public static LicenseReadOnlyFileStorage GetInstance()
        {
            lock (singletonLock)
            {
                if (instance == null)
                {
                    instance = new LicenseReadOnlyFileStorage();
                }
            }
            return instance;
        }

        public License ReadLicense(License license)
        {
            // On false the helper has already set State and LicenseMessage on the license, so it
            // is returned unchanged.
            if (!ReadFileLicenseIfRequired(license))
            {
                return license;
            }

            // Matches entries for this product or for "All", but only at the same major version.
            // For example, a license at major version 3 ignores an entry with MajorVersion 2 even
            // if that entry expires later.
            var licensesForProduct = FileLicenses.Where(l => (l.ProductIdentifier == license.ProductIdentifier || l.ProductIdentifier == ProductIdentifierAll) && l.MajorVersion == license.GetMajorVersion());

            if (licensesForProduct == null || licensesForProduct.Count() == 0)
            {
                license.State = LicenseState.Invalid;
                license.LicenseMessage = new LicenseMessage(LicenseMessages.NORLAVAN90007_NoFileLicenseForProduct, LicenseMessageTyp.Error);
                return license;
            }

            // Among the matching entries, the one with the latest ExpirationDate wins, so an older
            // expired entry doesn't hide a renewed one.
            var newestFileLicense = licensesForProduct.OrderByDescending(l => l.ExpirationDate).FirstOrDefault();

            if (newestFileLicense == null)
            {
                license.State = LicenseState.Invalid;
                license.LicenseMessage = new LicenseMessage(LicenseMessages.NORLAVAN90007_NoFileLicenseForProduct, LicenseMessageTyp.Error);
                return license;
            }

            // The product, expiration and key are taken from the file entry before the signature
            // check, because GetLicenseString builds the signed text from these values.
            license = UpdateLicenseWithFileLicense(license, newestFileLicense);

            var rnd = new Random();
            // we just want to generate 10 % of the MachineIdentifierHashes
            if (rnd.Next(10) == 1)
            {
                // This runs before IsGenuine, whose signed string includes
                // license.Licensee.MachineIdentifierHash.
                license.Licensee.UpdateMachineIdentifierHash();
            }

            // A signature mismatch deletes the .lic file (ignoring any error from the deletion)
            // along with the registry licensee and all registry licenses. It then marks the
            // license as fraud with no licensee.
            if (!IsGenuine(license))
            {
                try
                {
                    // GetLicFileName reads licensee.SupportId, so it must run before Licensee is
                    // set to null below.
                    System.IO.File.Delete(GetLicFileName(license.Licensee));
                }
                catch (Exception)
                {
                }
                licenseRegistryStorage.DeleteLicensee();
                licenseRegistryStorage.DeleteAllLicenses();
                license.Licensee = null;
                license.State = LicenseState.Fraud;
                license.LicenseMessage = new LicenseMessage(LicenseMessages.NORLAVAN90005_Fraud, LicenseMessageTyp.Error);
                return license;
            }

            // Expiry is checked only after the signature, so a tampered expired entry is reported
            // as fraud rather than as expired.
            if (newestFileLicense.ExpirationDate < DateTime.Now)
            {
                license.State = LicenseState.Expired;
                license.LicenseMessage = new LicenseMessage(LicenseMessages.NORLAVAN90009_FileLicenseExpired, LicenseMessageTyp.Error);
                return license;
            }

            // A file license that passes every check is never a trial.
            license.State = LicenseState.Valid;
            license.IsTrial = false;
            return license;
        }
        /// <summary>
        /// Verifies license.Key as an RSA signature over GetLicenseString, using the file public
        /// key. The signed text includes the current Windows user name, machine name and user
        /// domain.
        /// </summary>
        public bool IsGenuine(License license)
        {
            var rsaKeyValidator = new RSAKeyValidator();
            return rsaKeyValidator.ValidateLicense(GetLicenseString(license), license.Key, FileCertificate.GetPublicKey());
        }

        /// <summary>
        /// Licensee data isn't kept in the file; it comes from the registry.
        /// </summary>
        public Licensee ReadLicensee()
        {
            return licenseRegistryStorage.ReadLicensee();
        }
        public void WriteLicensee(Licensee licensee)
        {
            // Not implemented for file
        }

        public void DeleteLicensee()
        {
            // Not implemented for file
        }

        public void WriteLicense(License license)
        {
            // Not implemented for file
        }

        public void DeleteLicense(License license)
        {
            //We will not delete licenses from file license          
        }

        public void DeleteAllLicenses()
        {
            //We will not delete licenses from file license
        }

        /// <summary>
        /// Returns true when FileLicenses is ready for this licensee. Otherwise it sets State and
        /// LicenseMessage on the license and returns false.
        /// </summary>
        private bool ReadFileLicenseIfRequired(License license)
        {
            lock (fileLicenseLock)
            {
                // Cache hit: the file was already parsed for the same SupportId, so it isn't read
                // again.
                if (FileLicensesLoaded && SupportId == license.Licensee.SupportId)
                {
                    return true;
                }

                // we check if the file exists in the roaming appdata folder
                var fileName = GetLicFileName(license.Licensee);

                // A missing file counts as fraud rather than a read error, and it wipes the
                // registry licenses and licensee.
                if (!System.IO.File.Exists(fileName))
                {
                    license.State = LicenseState.Fraud;
                    license.LicenseMessage = new LicenseMessage(LicenseMessages.NORLAVAN90005_Fraud, LicenseMessageTyp.Error);
                    licenseRegistryStorage.DeleteAllLicenses();
                    licenseRegistryStorage.DeleteLicensee();
                    return false;
                }

                try
                {
                    // we read the file in
                    string fileLicenseText = System.IO.File.ReadAllText(fileName);

                    var jsonSettings = new JsonSerializerSettings();
                    // Dates in the file are read with this dash-separated day-month-year pattern.
                    // Any other shape fails to parse and ends up in the general catch below.
                    jsonSettings.DateFormatString = "dd\\-MM\\-yyyy";

                    FileLicenses = JsonConvert.DeserializeObject<List<FileLicense>>(fileLicenseText, jsonSettings);

                    // The cache is marked loaded only after a successful parse, so a failed read
                    // is retried on the next call.
                    FileLicensesLoaded = true;
                    SupportId = license.Licensee.SupportId;
                }
                catch (IOException)
                {
                    // I/O and access errors give Invalid and leave the registry untouched, unlike
                    // the other failures.
                    license.State = LicenseState.Invalid;
                    license.LicenseMessage = new LicenseMessage(LicenseMessages.NORLAVAN90006_ErrorReadingFileLicense, LicenseMessageTyp.Error);
                    return false;
                }
                catch (System.UnauthorizedAccessException)
                {
                    license.State = LicenseState.Invalid;
                    license.LicenseMessage = new LicenseMessage(LicenseMessages.NORLAVAN90006_ErrorReadingFileLicense, LicenseMessageTyp.Error);
                    return false;
                }
                catch (Exception)
                {
                    // Any other exception, such as malformed JSON, is treated as tampering: the
                    // license becomes fraud and the registry licenses and licensee are deleted.
                    license.State = LicenseState.Fraud;
                    license.LicenseMessage = new LicenseMessage(LicenseMessages.NORLAVAN90005_Fraud, LicenseMessageTyp.Error);
                    licenseRegistryStorage.DeleteAllLicenses();
                    licenseRegistryStorage.DeleteLicensee();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The file lives in the roaming application data folder, e.g.
        /// "&lt;appdata&gt;\BELDERIX\&lt;SupportId&gt;.lic".
        /// </summary>
        private string GetLicFileName(Licensee licensee) => Environment.GetEnvironmentVariable("appdata") + @"\BELDERIX\" + licensee.SupportId + ".lic";

        /// <summary>
        /// Joins, with dashes: the machine hash, e-mail, Windows user, machine name, user domain,
        /// product, expiration date string and major version. The order and separators must match
        /// the text the key was signed over.
        /// </summary>
        private string GetLicenseString(License license)
        {
            return license.Licensee.MachineIdentifierHash + "-" + license.Licensee.UserEmailAddress + "-" + Environment.UserName + "-" + Environment.MachineName + "-" 
                + $"{Environment.UserDomainName}-{license.ProductIdentifier}-{DateConverter.GetDateString(license.ExpirationDate)}-{license.GetMajorVersion()}";
        }

        /// <summary>
        /// Mutates the license passed in and returns that same object.
        /// </summary>
        private License UpdateLicenseWithFileLicense(License license, FileLicense fileLicense)
        {
            license.ProductIdentifier = fileLicense.ProductIdentifier;
            license.ExpirationDate = fileLicense.ExpirationDate;
            license.Key = fileLicense.Key;
            return license;
        }
    }
}
