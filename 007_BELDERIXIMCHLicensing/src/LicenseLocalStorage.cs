/*
 * Keeps the four licensee fields as string values under one subkey of HKEY_CURRENT_USER.
 * WriteLicensee creates the subkey when needed and writes each field. ReadLicensee opens the
 * subkey and casts each value with as string, so a value that is missing or of another registry
 * type comes back as null. Writing a null field deletes its value, so a later read gives null
 * again.
 */
namespace BELDERIX.IM.CH.Licensing
{
    using Microsoft.Win32;

    /// <summary>
    /// Keeps the licensee in the current user's registry.
    /// </summary>
    public sealed class LicenseLocalStorage
    {
        private const string LicenseeSubKeyName = @"SOFTWARE\Belderix\Licensee";

        /// <summary>
        /// Returns null when no licensee was ever written.
        /// </summary>
        public Licensee ReadLicensee()
        {
            // OpenSubKey without a writable flag opens the key read-only and gives null when the
            // subkey does not exist.
            using (RegistryKey licenseeSubKey = Registry.CurrentUser.OpenSubKey(LicenseeSubKeyName))
            {
                if (licenseeSubKey == null)
                {
                    return null;
                }

                return new Licensee
                {
                    CompanyName = licenseeSubKey.GetValue("CompanyName") as string,
                    UserEmailAddress = licenseeSubKey.GetValue("UserEmailAddress") as string,
                    SupportId = licenseeSubKey.GetValue("SupportId") as string,
                    MachineIdentifierHash = licenseeSubKey.GetValue("MachineIdentifierHash") as string
                };
            }
        }

        public void WriteLicensee(Licensee licensee)
        {
            // CreateSubKey opens the subkey for writing and creates it first when it is missing.
            using (RegistryKey licenseeSubKey = Registry.CurrentUser.CreateSubKey(LicenseeSubKeyName))
            {
                WriteValue(licenseeSubKey, "CompanyName", licensee.CompanyName);
                WriteValue(licenseeSubKey, "UserEmailAddress", licensee.UserEmailAddress);
                WriteValue(licenseeSubKey, "SupportId", licensee.SupportId);
                WriteValue(licenseeSubKey, "MachineIdentifierHash", licensee.MachineIdentifierHash);
            }
        }

        /// <summary>
        /// A null value removes the stored one, as the registry holds no null values.
        /// </summary>
        private static void WriteValue(RegistryKey licenseeSubKey, string name, string value)
        {
            if (value == null)
            {
                // Passing false means no exception is thrown when the value was never written.
                licenseeSubKey.DeleteValue(name, false);
            }
            else
            {
                licenseeSubKey.SetValue(name, value);
            }
        }
    }
}
