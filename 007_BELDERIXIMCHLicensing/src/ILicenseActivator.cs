namespace BELDERIX.IM.CH.Licensing
{
    /// <summary>
    /// Activates a license against a licensing backend. Errors come back in the result instead of
    /// being thrown.
    /// </summary>
    public interface ILicenseActivator
    {
        /// <summary>
        /// Tries to activates the given <paramref name="license"/>.
        /// </summary>
        /// <param name="license">a <see cref="License"/> object which contains the licensee information (Company Name, Techical Email etc.).</param>
        /// <returns>a <see cref="LicenseActivatorResult"/> object which contains the errors.</returns>
        LicenseActivatorResult Activate(License license);
    }
}
