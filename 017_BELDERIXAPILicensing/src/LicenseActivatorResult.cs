using System.Collections.Generic;

namespace BELDERIX.API.Licensing
{
    /// <summary>
    /// Gives back a detailed information about the activation process. 
    /// </summary>
    public sealed class LicenseActivatorResult
    {
        /// <summary>
        /// Starts with no messages and LicenseActivationSuccess false until a caller sets it.
        /// </summary>
        public LicenseActivatorResult(BELDERIX.API.Licensing.License license)
        {
            License = license;
        }

        /// <summary>
        /// The license that was activated
        /// </summary>
        public BELDERIX.API.Licensing.License License { get; }

        /// <summary>
        /// True if activation was acknowledged by the webserver. 
        /// False may indicate a refused Activation of this client and/or license. Please check <see cref="LicenseMessages"/> to have a closer look into the reason.
        /// </summary>
        public bool LicenseActivationSuccess { get; set; }

        /// <summary>
        /// Messages from the webserver and the local license checks about the license and it's licensees.
        /// </summary>
        public List<LicenseMessage> LicenseMessages { get; private set; } = new List<LicenseMessage>();

        /// <summary>
        /// Null messages are dropped silently, so the list never holds null entries.
        /// </summary>
        public void AddLicenseMessage(LicenseMessage newLicenseMessage)
        {
            if (newLicenseMessage == null)
                return;

            this.LicenseMessages.Add(newLicenseMessage);
        }

        /// <summary>
        /// Add multiple items at once.
        /// </summary>
        public void AddLicenseMessagesRange(IEnumerable<LicenseMessage> licenseMessagesRange)
        {
            if (licenseMessagesRange == null)
                return;

            foreach (var licenseMessage in licenseMessagesRange)
            {
                AddLicenseMessage(licenseMessage);
            }
        }

        public void ClearLicenseMessages()
        {
            LicenseMessages.Clear();
        }

        public bool HasLicenseMessages()
        {
            return LicenseMessages.Count > 0;
        }
    }
}
