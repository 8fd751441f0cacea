/*
 * Stores the licensee and per-product licenses in the current user's registry and checks a stored
 * license against an RSA signature. Licensee values live under one key, and each license under a
 * product\version subkey of the activation key. Dates are written through DateConverter and flags
 * as text. ReadLicense completes a partly set-up license from these values and then decides its
 * state. No key means New, and a bad signature deletes that product entry and means Fraud.
 * Otherwise the expiration and trial flag choose between ValidationRequired and the valid states.
 * Reads create missing keys instead of failing, and missing or unreadable values fall back to
 * defaults.
 */
using System;
using Microsoft.Win32;
using System.Security.Cryptography;
using BELDERIX.API.Licensing.Date;
using BELDERIX.API.Licensing.Log;
using BELDERIX.API.Licensing.Security.Cryptography;
using BELDERIX.API.Licensing.Enums;

namespace BELDERIX.API.Licensing.Registry
{
    public sealed class LicenseRegistryStorage : ILicenseLocalStorage
    {
        #region Registry constants
        /// <summary>
        /// Both paths are under HKEY_CURRENT_USER. Licenses are stored at
        /// HKCUACTIVATION\product\version.
        /// </summary>
        const string HKCUACTIVATION = @"SOFTWARE\BELDERIX\Activation_V2";
        const string HKCULICENSEE = @"SOFTWARE\BELDERIX\Licensee_V2";
        #endregion

        /// <summary>
        /// Days before expiration at which a license becomes ValidShortBeforeExpiration.
        /// </summary>
        private const int validationThreshold = 10;
        /// <summary>
        /// Days before expiration at which ValidNotifyShortBeforeExpiration applies. It is checked
        /// before the 10-day threshold, so the smaller window wins.
        /// </summary>
        private const int validationMessageThreshold = 5;

        #region ILicenseLocalStorage

        /// <summary>
        /// ProductIdentifier and ProductVersion must already be set, because they select the
        /// registry subkey to read.
        /// </summary>
        public License ReadLicense(License partlyInitializedLicense)
        {
            if (partlyInitializedLicense == null) throw new ArgumentNullException(nameof(partlyInitializedLicense));

            if (partlyInitializedLicense.Licensee == null)
            {
                // The registry licensee is loaded only when the caller supplied none. It provides
                // the machine hash and SupportId used in the signed string.
                partlyInitializedLicense.Licensee = ReadLicensee();
            }

            // A missing, unparseable or MinValue creation date becomes the current time. It isn't
            // written back here.
            partlyInitializedLicense.CreatedDateTime = ReadOrInitLicenseCreateDateTime(partlyInitializedLicense);
            // A missing expiration reads as DateTime.MinValue, which then counts as expired
            // further down.
            partlyInitializedLicense.ExpirationDate = ReadLicenseExpiration(partlyInitializedLicense);
            partlyInitializedLicense.IsTrial = ReadLicenseIsTrial(partlyInitializedLicense);
            partlyInitializedLicense.Key = ReadLicenseKey(partlyInitializedLicense);

            // With no stored key the product was never activated, so no signature check is made.
            if (string.IsNullOrEmpty(partlyInitializedLicense.Key))
            {
                partlyInitializedLicense.State = LicenseState.New;
                return partlyInitializedLicense;
            }

            // The signed string covers product, version, expiration, trial flag, machine hash and
            // SupportId, so changing any of these stored values makes the check fail.
            if (!IsGenuine(partlyInitializedLicense))
            {
                // Only this product and version subtree is deleted; the licensee and other
                // products stay.
                DeleteLicense(partlyInitializedLicense);
                partlyInitializedLicense.State = LicenseState.Fraud;
                partlyInitializedLicense.LicenseMessage = new LicenseMessage(LicenseMessages.NORLAVAN90005_Fraud,
                    LicenseMessageTyp.Error);
                return partlyInitializedLicense;
            }

            if (partlyInitializedLicense.ExpirationDate < DateTime.Now)
            {
                // An expired stored license isn't reported as Expired here; it is flagged for
                // validation instead.
                partlyInitializedLicense.State = LicenseState.ValidationRequired;
                return partlyInitializedLicense;
            }

            // A non-expired trial always needs validation and carries the trial-offline message,
            // so a trial never reaches the valid states from the registry alone.
            if (partlyInitializedLicense.IsTrial)
            {
                partlyInitializedLicense.State = LicenseState.ValidationRequired;
                partlyInitializedLicense.LicenseMessage = new LicenseMessage(LicenseMessages.NORLAVAN90003_TrialAndOffline,
                    LicenseMessageTyp.Error);
                return partlyInitializedLicense;
            }

            // Example: with thresholds 5 and 10, a license expiring in 3 days gets
            // ValidNotifyShortBeforeExpiration, in 7 days ValidShortBeforeExpiration, and in 20
            // days Valid.
            if (partlyInitializedLicense.ExpirationDate <= DateTime.Now.AddDays(validationMessageThreshold))
            {
                partlyInitializedLicense.State = LicenseState.ValidNotifyShortBeforeExpiration;
                return partlyInitializedLicense;
            }

            if (partlyInitializedLicense.ExpirationDate <= DateTime.Now.AddDays(validationThreshold))
            {
                partlyInitializedLicense.State = LicenseState.ValidShortBeforeExpiration;
                return partlyInitializedLicense;
            }

            //All valid
            partlyInitializedLicense.State = LicenseState.Valid;
            return partlyInitializedLicense;
        }

        /// <summary>
        /// Writes into the product and version subkey, creating it if needed. The licensee isn't
        /// written here; WriteLicensee does that.
        /// </summary>
        public void WriteLicense(License license)
        {
            WriteLicenseExpiration(license);
            WriteLicenseIsTrial(license);
            WriteLicenseKey(license);
            WriteLicenseCreateDateTime(license);
        }

        /// <summary>
        /// Missing values come back as null. If no salt is stored, a new one is created on the
        /// licensee but not saved until WriteLicensee.
        /// </summary>
        public Licensee ReadLicensee()
        {
            var licensee = new Licensee();
            var allSubKey = CreateOrGetLicenseeSubKey();
            licensee.CompanyName = allSubKey.GetValue("CompanyName") as string;
            licensee.UserEmailAddress = allSubKey.GetValue("UserEmailAddress") as string;
            licensee.SupportId = allSubKey.GetValue("SupportId") as string;
            licensee.MachineIdentifierHash = allSubKey.GetValue("MachineId") as string;

            ReadOrInitSalt(allSubKey, licensee);
            return licensee;
        }


        /// <summary>
        /// Every value written must be non-null, because RegistryKey.SetValue rejects null values.
        /// </summary>
        public void WriteLicensee(Licensee licensee)
        {
            var allSubKey = CreateOrGetLicenseeSubKey();
            allSubKey.SetValue("CompanyName", licensee.CompanyName);
            allSubKey.SetValue("UserEmailAddress", licensee.UserEmailAddress);
            allSubKey.SetValue("Salt", licensee.Salt);
            allSubKey.SetValue("SupportId", licensee.SupportId);
            allSubKey.SetValue("MachineId", licensee.MachineIdentifierHash);
        }

        /// <summary>
        /// Salt is left in place, so a later ReadLicensee reuses the same salt.
        /// </summary>
        public void DeleteLicensee()
        {
            var allSubKey = CreateOrGetLicenseeSubKey();
            allSubKey.DeleteValue("CompanyName", false);
            allSubKey.DeleteValue("UserEmailAddress", false);
            allSubKey.DeleteValue("SupportId", false);
            allSubKey.DeleteValue("MachineId", false);
        }

        public void DeleteLicense(License license)
        {
            // Passing false means no exception is thrown when the subtree is already gone.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(GetProductVersionKey(license.ProductIdentifier, license.ProductVersion), false);
        }
        public void DeleteAllLicenses()
        {
            // Removes every stored product and version at once, but leaves the licensee key alone.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(HKCUACTIVATION, false);
        }

        public bool IsGenuine(License license)
        {
            var rsaKeyValidator = new RSAKeyValidator();
            return rsaKeyValidator.ValidateLicense(GetLicenseString(license), license.Key, RegistryCertificate.GetPublicKey());
        }

        #endregion

        #region Extraction of information
        private void WriteLicenseCreateDateTime(License license)
        {
            var stringDate = DateConverter.GetDateString(license.CreatedDateTime);

            var productSubKey = CreateOrGetProductSubKey(license.ProductIdentifier, license.ProductVersion);
            productSubKey.SetValue("CreatedDate", stringDate);
        }

        /// <summary>
        /// Layout: product-version-date-(1 or 0 for trial)-machine hash-SupportId. It must match
        /// the text the stored key was signed over.
        /// </summary>
        private string GetLicenseString(License license)
        {
            var isTrialInteger = license.IsTrial ? "1" : "0";
            return license.ProductIdentifier + "-" + license.ProductVersion + "-" + DateConverter.GetDateString(license.ExpirationDate) + "-" + isTrialInteger + "-" + license.Licensee.MachineIdentifierHash + "-" + license.Licensee.SupportId;
        }

        private void WriteLicenseExpiration(License license)
        {
            var stringDate = DateConverter.GetDateString(license.ExpirationDate);

            var productSubKey = CreateOrGetProductSubKey(license.ProductIdentifier, license.ProductVersion);
            productSubKey.SetValue("ExpirationDate", stringDate);
        }

        private void WriteLicenseIsTrial(License license)
        {
            // bool.ToString writes True or False, which ReadLicenseIsTrial parses back.
            var stringValue = license.IsTrial.ToString();

            var productSubKey = CreateOrGetProductSubKey(license.ProductIdentifier, license.ProductVersion);
            productSubKey.SetValue("IsTrial", stringValue);
        }

        private void WriteLicenseKey(License license)
        {
            // A null key is stored as an empty string, which ReadLicense later treats as New.
            var stringValue = license.Key?.ToString() ?? string.Empty;

            var productSubKey = CreateOrGetProductSubKey(license.ProductIdentifier, license.ProductVersion);
            productSubKey.SetValue("Key", stringValue);
        }

        private DateTime ReadOrInitLicenseCreateDateTime(License license)
        {
            var productSubKey = CreateOrGetProductSubKey(license.ProductIdentifier, license.ProductVersion);
            var temp = ExtractDateInformation(productSubKey.GetValue("CreatedDate") as string);


            if (!temp.Item1 || temp.Item2 == DateTime.MinValue)
            {
                return DateTime.Now;
            }

            return temp.Item2;
        }
        private DateTime ReadLicenseExpiration(License license)
        {
            var productSubKey = CreateOrGetProductSubKey(license.ProductIdentifier, license.ProductVersion);

            var temp = ExtractDateInformation(productSubKey.GetValue("ExpirationDate") as string);

            if (!temp.Item1)
            {
                return DateTime.MinValue;
            }

            return temp.Item2;
        }

        /// <summary>
        /// Only text that bool.TryParse accepts counts. Anything else, or a missing value, reads as
        /// not a trial.
        /// </summary>
        private bool ReadLicenseIsTrial(License license)
        {
            var productSubKey = CreateOrGetProductSubKey(license.ProductIdentifier, license.ProductVersion);
            var temp = ExtractBoolInformation(productSubKey.GetValue("IsTrial") as string);

            if (!temp.Item1)
            {
                return false;
            }

            return temp.Item2;
        }

        private string ReadLicenseKey(License license)
        {
            var productSubKey = CreateOrGetProductSubKey(license.ProductIdentifier, license.ProductVersion);
            return productSubKey.GetValue("Key") as string;
        }

        /// <summary>
        /// A missing or empty Salt makes the licensee create a new one.
        /// </summary>
        private void ReadOrInitSalt(RegistryKey allSubKey, Licensee licensee)
        {
            var existingSalt = allSubKey.GetValue("Salt") as string;

            if (string.IsNullOrEmpty(existingSalt))
            {
                licensee.CreateSalt();
            }
            else
            {
                licensee.Salt = existingSalt;
            }
        }

        /// <summary>
        /// Item1 tells whether the text was present and parsed; Item2 is the date, or MinValue when
        /// it wasn't.
        /// </summary>
        private static Tuple<bool, DateTime> ExtractDateInformation(string information)
        {
            DateTime date = DateTime.MinValue;

            return new Tuple<bool, DateTime>(!string.IsNullOrEmpty(information) && DateConverter.GetDateTimeFromString(information, out date), date);
        }

        private static Tuple<bool, bool> ExtractBoolInformation(string information)
        {
            bool boolValue = false;

            return new Tuple<bool, bool>(!string.IsNullOrEmpty(information) && Boolean.TryParse(information, out boolValue), boolValue);
        }

        #endregion

        #region Open SubKeys
        /// <summary>
        /// CreateSubKey opens the key if it exists and creates it otherwise, so reads don't fail on
        /// a fresh profile but do leave empty keys behind.
        /// </summary>
        private static RegistryKey CreateOrGetLicenseeSubKey()
        {
            return Microsoft.Win32.Registry.CurrentUser.CreateSubKey(HKCULICENSEE, RegistryKeyPermissionCheck.ReadWriteSubTree);
        }

        private static RegistryKey CreateOrGetProductSubKey(string productIdentifier, String productVersion)
        {
            return Microsoft.Win32.Registry.CurrentUser.CreateSubKey(GetProductVersionKey(productIdentifier, productVersion), RegistryKeyPermissionCheck.ReadWriteSubTree);
        }

        private static string GetProductVersionKey(string productIdentifier, String productVersion)
        {
            // Example: product P and version 2.1 give SOFTWARE\BELDERIX\Activation_V2\P\2.1.
            return $"{HKCUACTIVATION}\\{productIdentifier}\\{productVersion}";
        }
        #endregion
    }
}
