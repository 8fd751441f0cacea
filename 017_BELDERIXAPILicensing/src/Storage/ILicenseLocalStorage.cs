namespace BELDERIX.API.Licensing.Storage
{
    /// <summary>
    /// Defines the local storage of licenses for a BELDERIX product.
    /// </summary>
    public interface ILicenseLocalStorage
    {
        /// <summary>
        /// Loads the license data from the local storage.
        /// </summary>
        /// <param name="partlyInitializedLicense">The license that is assigned during initialization.</param>
        /// <returns>The license data.</returns>
        License ReadLicense(License partlyInitializedLicense);

        /// <summary>
        /// Writes the license data to the local storage.
        /// </summary>
        /// <param name="license">The license to write.</param>
        void WriteLicense(License license);

        /// <summary>
        /// Saves the fact that the license was revoked from this computer.
        /// </summary>
        /// <param name="maintainLicenseState">Revoke a license but keep it as valid on this PC. </param>
        void RevokeLicense(License license, bool maintainLicenseState);

        /// <summary>
        /// Deletes all licenses from the local storage.
        /// </summary>
        void DeleteAllLicenses();

        /// <summary>
        /// The interface gives no rule for what counts as genuine; each implementation decides from
        /// the license passed in.
        /// </summary>
        bool IsGenuine(License license);
    }
}
