using System;

namespace BELDERIX.API.Licensing
{

    /// <summary>
    ///  Sets the expiration date to one day from now
    /// </summary>
    public sealed class SampleLicenseActivator : ILicenseActivator
    {
        /// <summary>
        /// Only moves the expiry date one day past the local current time; success stays false and
        /// no messages are added.
        /// </summary>
        public LicenseActivatorResult Activate(BELDERIX.API.Licensing.License license)
        {
            license.ExpirationDate = DateTime.Now.AddDays(1);
            return new LicenseActivatorResult(license);
        }
    }
}
