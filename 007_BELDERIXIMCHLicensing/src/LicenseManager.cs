namespace BELDERIX.IM.CH.Licensing
{
    using BELDERIX.IM.CH.Licensing.Windows;

    /// <summary>
    /// Lets the user edit the licensee of a license and keeps the result in the local storage.
    /// </summary>
    public sealed class LicenseManager
    {
        private readonly LicenseLocalStorage licenseLocalStorage = new LicenseLocalStorage();

        private LicenseManager(string moduleName)
        {
            ModuleName = moduleName;
        }

        public string ModuleName { get; }

        /// <summary>
        /// A manager that only writes the licensee; it activates nothing.
        /// </summary>
        public static LicenseManager CreateDefaultWriteOnlyLicensee(string moduleName)
        {
            return new LicenseManager(moduleName);
        }

        /// <summary>
        /// Shows the licensee dialog and blocks until it closes. On OK the edited licensee is
        /// stored and set on the license; on cancel the license stays as it was.
        /// </summary>
        public License UpdateLicensee(License license)
        {
            Licensee licensee = LicenseeInformationDialog.GetLicenseeInformation(license);
            if (licensee != null)
            {
                licenseLocalStorage.WriteLicensee(licensee);
                license.Licensee = licensee;
            }

            return license;
        }
    }
}
