using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.Enums;
using BELDERIX.API.Licensing.Identification.Models;
using BELDERIX.API.Licensing.Properties;
using BELDERIX.API.Licensing.Security.Certificates;
using BELDERIX.API.Licensing.Security.Cryptography;
using System;
using System.Globalization;

namespace BELDERIX.API.Licensing
{
    /// <summary>
    ///     A licence of one product and major version for one BELDERIX-ID on one computer. It counts
    ///     as valid only after its signature was checked against the user and the computer and while
    ///     it has not expired.
    /// </summary>
    public sealed class License
    {
        /// <summary>
        ///     A valid licence warns this many days before it expires.
        /// </summary>
        private const int EXPIRATIONWARNINGDAYS = 7;

        /// <summary>
        ///     The longest delay a <see cref="System.Threading.Timer" /> accepts (0xFFFFFFFE ms, about 49 days).
        /// </summary>
        private const long MAXTIMERDUETIMEMS = 4294967294L;

        public string ProductIdentifier { get; set; }

        public string ProductName { get; set; }

        /// <summary>
        ///     Full version text, e.g. "24.1.0.0".
        /// </summary>
        public string ProductVersionString { get; set; }

        /// <summary>
        ///     First part of <see cref="ProductVersionString" />; 0 when it has none.
        /// </summary>
        public int ProductMajorVersion
        {
            get
            {
                string majorPart = (this.ProductVersionString ?? string.Empty).Split('.')[0];
                return int.TryParse(majorPart, NumberStyles.Integer, CultureInfo.InvariantCulture, out int major) ? major : 0;
            }
        }

        /// <summary>
        ///     Name of the BELDERIX-ID the licence belongs to.
        /// </summary>
        public string UserName { get; set; } = string.Empty;

        public LicenseType Type { get; set; }

        public DateTime? ExpirationDate { get; set; }

        public DateTime? LastExpirationWarningDate { get; set; }

        /// <summary>
        ///     Server signature (base 64) over the licence string, see <see cref="CheckGenuineness" />.
        /// </summary>
        public string Signature { get; set; }

        public LicenseState State { get; private set; } = LicenseState.Unvalidated;

        /// <summary>
        ///     The message that tells why the licence is not valid.
        /// </summary>
        public LicenseMessage ErrorMessage { get; set; }

        public bool IsValid => this.State == LicenseState.Valid;

        /// <summary>
        ///     Offline licences are imported from a file and signed with the offline certificate.
        /// </summary>
        public bool IsOfflineLicense => this.Type is LicenseType.TRIAL_OFF or LicenseType.ABO_OFF or LicenseType.NFR_OFF;

        /// <summary>
        ///     Online licences are activated at every start; offline licences only when they are not
        ///     valid.
        /// </summary>
        public bool ActivationRequired => !this.IsOfflineLicense || !this.IsValid;

        public long MillisecondsLeft => this.ExpirationDate.HasValue ? (long)(this.ExpirationDate.Value - DateTime.Now).TotalMilliseconds : 0L;

        /// <summary>
        ///     An expiration timer is only possible for an expiration date within the timer's range.
        /// </summary>
        public bool EnableExpirationTimer => this.ExpirationDate.HasValue && this.MillisecondsLeft <= MAXTIMERDUETIMEMS;

        /// <summary>
        ///     True for a valid licence that expires within the warning days, once a day.
        /// </summary>
        public bool ShowExpirationWarning =>
            this.IsValid &&
            this.MillisecondsLeft < TimeSpan.FromDays(EXPIRATIONWARNINGDAYS).TotalMilliseconds &&
            this.LastExpirationWarningDate?.Date != DateTime.Today;

        /// <summary>
        ///     Time left in the largest whole unit, e.g. "3 Days", "5 Hours" or "20 Minutes".
        /// </summary>
        public string TimeLeftString
        {
            get
            {
                TimeSpan timeLeft = TimeSpan.FromMilliseconds(Math.Max(this.MillisecondsLeft, 0L));
                if (timeLeft.TotalDays >= 1)
                {
                    return $"{(int)timeLeft.TotalDays} {Resources.Days}";
                }

                if (timeLeft.TotalHours >= 1)
                {
                    return $"{(int)timeLeft.TotalHours} {Resources.Hours}";
                }

                return $"{(int)timeLeft.TotalMinutes} {Resources.Minutes}";
            }
        }

        /// <summary>
        ///     Cache key: product and major version, e.g. "BELDERIX GIS BOXtools-24".
        /// </summary>
        public string ToStringShort()
        {
            return $"{this.ProductIdentifier}-{this.ProductMajorVersion}";
        }

        /// <summary>
        ///     Sets the state from the expiration date: none gives NoLicense, a past one Expired. A
        ///     licence whose date lies ahead again needs its signature checked (Unvalidated).
        /// </summary>
        public void UpdateState()
        {
            if (!this.ExpirationDate.HasValue)
            {
                this.State = LicenseState.NoLicense;
            }
            else if (this.ExpirationDate.Value <= DateTime.Now)
            {
                this.State = LicenseState.Expired;
            }
            else if (this.State is LicenseState.NoLicense or LicenseState.Expired)
            {
                this.State = LicenseState.Unvalidated;
            }
        }

        /// <summary>
        ///     Checks the signature against the user and the computer and sets the state: a licence
        ///     that is neither missing nor expired becomes Valid when genuine, else Invalid.
        /// </summary>
        /// <returns>True if the signature belongs to this user and computer, expired or not.</returns>
        public bool CheckGenuineness(BelderixId belderixId, ComputerInformation computerInformation)
        {
            bool genuine = belderixId != null &&
                           computerInformation != null &&
                           !string.IsNullOrEmpty(this.Signature) &&
                           string.Equals(this.UserName, belderixId.Name, StringComparison.Ordinal) &&
                           new RSAKeyValidator().ValidateLicense(this.GetLicenseString(computerInformation), this.Signature, this.GetPublicKey());

            this.UpdateState();
            if (this.State is LicenseState.Unvalidated or LicenseState.Valid or LicenseState.Invalid)
            {
                this.State = genuine ? LicenseState.Valid : LicenseState.Invalid;
            }

            return genuine;
        }

        public void UpdateActivationWarningDate()
        {
            this.LastExpirationWarningDate = DateTime.Now;
        }

        public void SetStateNoLicense()
        {
            this.State = LicenseState.NoLicense;
        }

        public License DeepCopy()
        {
            return (License)this.MemberwiseClone();
        }

        /// <summary>
        ///     The text the server signs: product, major version, user, expiration date, type and the
        ///     two computer identifiers, joined by "-".
        /// </summary>
        private string GetLicenseString(ComputerInformation computerInformation)
        {
            return string.Join("-",
                this.ProductIdentifier,
                this.ProductMajorVersion.ToString(CultureInfo.InvariantCulture),
                this.UserName,
                this.ExpirationDate?.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture),
                this.Type.ToString(),
                computerInformation.ComputerIdentifier,
                computerInformation.HardwareIdentifier);
        }

        private string GetPublicKey()
        {
            return this.IsOfflineLicense ? LicenseOfflineCertificate.GetPublicKey() : LicenseCertificate.GetPublicKey();
        }
    }
}
