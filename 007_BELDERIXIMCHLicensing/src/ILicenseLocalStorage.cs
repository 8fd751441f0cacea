namespace BELDERIX.IM.CH.Licensing
{
    /// <summary>
    /// Describes a license local storage.
    /// </summary>
    public interface ILicenseLocalStorage
    {
        /// <summary>
        /// Stores the salt that the later hash reads and writes use. Reads must use the same salt
        /// that was written.
        /// </summary>
        void WriteSalt(string salt);

        string ReadSalt();

        /// <summary>
        /// Activates the <see cref="License"/> with a given <paramref name="salt"/>
        /// </summary>
        /// <param name="salt">salt value used for locking license with salted hash</param>
        /// <param name="license">a <see cref="License"/> object which contains the licensee information (Company Name, Techical Email etc.).</param>
        void WriteProductLicenseActivation(string salt, License license);

        /// <summary>
        /// Reads stored hash and salt from regisitry to determine if product license is activated
        /// </summary>
        /// <param name="salt">salt which was set on File creation</param>
        /// <param name="license">a <see cref="License"/> object which contains the licensee information (Company Name, Techical Email etc.).</param>
        /// <returns></returns>
        string ReadProductLicenseActivation(string salt, License license);

        /// <summary>
        /// Reads a license (<see cref="License.Licensee"/> information, licensee settings etc.) from the file.
        /// </summary>
        /// <param name="salt">salt used for validating the file content and the hash value.</param>
        /// <param name="partlyInitializedLicense">partly initialized license with <see cref="License.ProductId"/> and key. Should fill into platform</param>
        /// <returns></returns>
        License ReadLicense(string salt, License partlyInitializedLicense);

        /// <summary>
        /// Writes the licensee information into a file.
        /// </summary>
        /// <param name="licensee"><see cref="License.Licensee"/> information (Company Name, Techical Email etc.).</param>
        void WriteLicensee(Licensee licensee);

        /// <summary>
        /// Reads the licensee from storage
        /// </summary>
        /// <returns></returns>
        Licensee ReadLicensee();

        /// <summary>
        /// Reads license date from local storage.
        /// For the time being it returns no salted hash for that vale, because hardcoded salt must be used into platform.
        /// </summary>
        /// <param name="salt">salt used for validating the saved <see cref="License"/> </param>
        /// <param name="license">licensing information (licensee settings) </param>
        License ReadLicenseCreateDateTime(string salt, License license);

        /// <summary>
        /// writes createdDateTime to Registry.
        /// </summary>
        /// <param name="license"><see cref="License"/> object which contains the licensee information inkl. created date (timestamp)</param>
        /// <param name="salt">salt used for generating salted hash</param>
        void WriteLicenseCreateDateTime(string salt, License license);
    }
}
