namespace BELDERIX.IM.CH.Licensing
{
    using System.Collections.Generic;

    /// <summary>
    /// The outcome of one activation: the license and the errors the activation ran into.
    /// </summary>
    public sealed class LicenseActivatorResult
    {
        public LicenseActivatorResult(License license)
        {
            License = license;
        }

        public License License { get; }

        public List<LicenseError> LicenseErrors { get; } = new List<LicenseError>();

        public void AddLicenseError(LicenseError licenseError)
        {
            LicenseErrors.Add(licenseError);
        }

        public bool HasLicenseErrors()
        {
            return LicenseErrors.Count > 0;
        }
    }
}
