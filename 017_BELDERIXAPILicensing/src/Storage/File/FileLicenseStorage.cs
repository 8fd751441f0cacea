/*
 * Keeps the license list in one JSON file at a fixed path and exposes read, write and cleanup
 * operations on it. Each public method takes a process-wide lock, reloads the file, filters the
 * list in memory, and then saves the whole list back through FileStorageBase. LicenseMapper
 * converts between the stored DAL shape and the domain License in both directions. A missing or
 * unreadable file loads as a null list, which readers treat as empty.
 */
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.DAL;
using BELDERIX.API.Licensing.Helpers;
using BELDERIX.API.Licensing.Identification.Models;
using BELDERIX.API.Licensing.Mappers;

namespace BELDERIX.API.Licensing.Storage.File
{
    public class FileLicenseStorage : FileStorageBase
    {
        #region consts

        /// <summary>
        /// A stored license with this product identifier matches any requested product in
        /// ReadLicense.
        /// </summary>
        private const string PRODUCTIDENTIFIERALL = "All";

        #endregion consts

        #region attributes

        /// <summary>
        /// Static, so every instance shares one lock and reads and writes of the file are
        /// serialized within the process.
        /// </summary>
        private static readonly object licenseFileLock = new object();
        private static readonly string filePath = PathHelper.LicenseFilePath;
        /// <summary>
        /// Only consulted when ReadLicenseFile is called without forceReload; every method here
        /// forces a reload, so the file is reread on each call.
        /// </summary>
        private bool licensesLoaded = false;

        /// <summary>
        /// List of all licenses in storage. May contain expired licenses.
        /// </summary>
        private List<License> allLicensesInStorage;

        #endregion attributes

        #region public methods

        public List<License> ReadAllLicenses()
        {
            lock (licenseFileLock)
            {
                // Stored licenses are returned as deep copies, so callers cannot change the cached
                // list.
                ReadLicenseFile(true);

                if (this.allLicensesInStorage == null || this.allLicensesInStorage.Count == 0)
                {
                    return new List<License>();
                }

                return this.allLicensesInStorage.Select(elem => elem.DeepCopy()).ToList();
            }
        }

        public License ReadLicense(License license)
        {
            IOrderedEnumerable<License> orderedLicenses;

            lock (licenseFileLock)
            {
                // A match needs the same product identifier or the wildcard identifier, the same
                // major version, and the same user name.
                ReadLicenseFile(true);

                if (this.allLicensesInStorage == null || this.allLicensesInStorage.Count == 0)
                {
                    license.UpdateState();
                    return license;
                }

                var licenseQuery = from licStorage in this.allLicensesInStorage
                                   where licStorage.ProductIdentifier == license.ProductIdentifier ||
                                         licStorage.ProductIdentifier == PRODUCTIDENTIFIERALL
                                   where licStorage.ProductMajorVersion == license.ProductMajorVersion
                                   where licStorage.UserName == license.UserName
                                   select licStorage;

                // Materialized inside the lock so that the later enumeration works on a snapshot.
                // Nullable dates sort with null lowest, so licenses without an expiration date
                // come last; of two matches expiring in 10 and 30 days, the 30-day one is chosen.
                orderedLicenses = licenseQuery.ToList().OrderByDescending(l => l.ExpirationDate);

                if (orderedLicenses == null || orderedLicenses.Count() == 0)
                {
                    license.UpdateState();
                    return license;
                }
            }

            License result = orderedLicenses.FirstOrDefault();

            if (result == null)
            {
                license.UpdateState();
                return license;
            }

            // The returned copy keeps the caller's version string rather than the stored one.
            // UpdateState runs on every exit path, whether a stored license was found or not.
            string version = license.ProductVersionString;
            string identifier = license.ProductIdentifier;
            license = result.DeepCopy();
            license.ProductVersionString = version;

            license.UpdateState();

            return license;
        }

        public bool RemoveLicense(License license)
        {
            lock (licenseFileLock)
            {
                ReadLicenseFile(true);

                if (this.allLicensesInStorage == null || this.allLicensesInStorage.Count == 0)
                {
                    return true;
                }

                // Removes every entry for this product and major version, whatever its user or
                // type. Wildcard entries stay unless the requested identifier is itself the
                // wildcard.
                List<License> newValue = this.allLicensesInStorage.Where(licStorage => licStorage.ProductIdentifier != license.ProductIdentifier || licStorage.ProductMajorVersion != license.ProductMajorVersion).ToList();

                this.allLicensesInStorage = newValue;
                return Save(newValue);
            }
        }

        public bool WriteLicense(License license)
        {
            lock (licenseFileLock)
            {
                ReadLicenseFile(true);

                if (this.allLicensesInStorage == null)
                {
                    this.allLicensesInStorage = new List<License>();
                }

                // An entry counts as the same license when product, major version, user and type
                // all match; any such entry is replaced, so a new key combination is appended.
                List<License> newValue = this.allLicensesInStorage.Where(licStorage => licStorage.ProductIdentifier != license.ProductIdentifier ||
                                                                                       licStorage.ProductMajorVersion != license.ProductMajorVersion ||
                                                                                       licStorage.UserName != license.UserName ||
                                                                                       licStorage.Type != license.Type).ToList();
                newValue.Add(license);

                this.allLicensesInStorage = newValue;
                return Save(newValue);
            }
        }

        public void RemoveExpiredLicenses(int daysToRetainWhenExpired = 7)
        {
            lock (licenseFileLock)
            {
                ReadLicenseFile(true);

                if (this.allLicensesInStorage == null || this.allLicensesInStorage.Count == 0)
                {
                    return;
                }

                // Licenses without an expiration date are dropped. With the default 7 days, a
                // license that expired 5 days ago is kept and one that expired 8 days ago is
                // removed. The result of the save is ignored.
                List<License> newValue = this.allLicensesInStorage.Where(elem => elem.ExpirationDate.HasValue && elem.ExpirationDate.Value.AddDays(daysToRetainWhenExpired) > DateTime.Now).ToList();

                this.allLicensesInStorage = newValue;
                Save(newValue);
            }
        }

        public void RemoveOfflineLicenses(string belderixId)
        {
            lock (licenseFileLock)
            {
                ReadLicenseFile(true);

                if (this.allLicensesInStorage == null || this.allLicensesInStorage.Count == 0)
                {
                    return;
                }

                // Only offline licenses of the given user are removed; online licenses and other
                // users' offline licenses stay.
                List<License> newValue = this.allLicensesInStorage.Where(elem => !elem.IsOfflineLicense || elem.UserName != belderixId).ToList();

                this.allLicensesInStorage = newValue;
                Save(newValue);
            }
        }

        public void CleanupLicensesOfProduct(string productIdentifier, int productMajorVersion, BelderixId belderixId, ComputerInformation computerInformation)
        {
            lock (licenseFileLock)
            {
                ReadLicenseFile(true);

                if (this.allLicensesInStorage == null || this.allLicensesInStorage.Count == 0)
                {
                    return;
                }

                // Only entries for this product, major version and user are checked; of those,
                // entries failing CheckGenuineness against the id and computer are dropped.
                List<License> newValue = this.allLicensesInStorage.Where(elem => elem.ProductIdentifier != productIdentifier ||
                                                                                 elem.ProductMajorVersion != productMajorVersion ||
                                                                                 elem.UserName != belderixId.Name ||
                                                                                 elem.CheckGenuineness(belderixId, computerInformation)).ToList();

                this.allLicensesInStorage = newValue;
                Save(newValue);
            }
        }

        #endregion public methods

        #region private methods

        private void ReadLicenseFile(bool forceReload = false)
        {
            if (forceReload == false && this.licensesLoaded == true)
            {
                return;
            }

            // Read returns null for a missing file, unreadable content or invalid JSON. The list
            // is then cleared to null, and callers treat that as an empty storage.
            List<LicenseDAL> result = Read<List<LicenseDAL>>(filePath);
            if (result == null)
            {
                this.allLicensesInStorage = null;
                return;
            }

            LicenseMapper licenseMapper = new LicenseMapper();
            this.allLicensesInStorage = result.Select(elem => licenseMapper.DalToDomain(elem)).ToList();
            this.licensesLoaded = true;
        }

        /// <summary>
        /// Converts back to the DAL shape and overwrites the whole file with the full list.
        /// </summary>
        private bool Save(List<License> licenses)
        {
            LicenseMapper licenseMapper = new LicenseMapper();
            List<LicenseDAL> licenseDAL = licenses.Select(elem => licenseMapper.DomainToDal(elem)).ToList();
            return Save(licenseDAL, filePath);
        }

        #endregion private methods
    }
}
