namespace BELDERIX.IM.CH.Licensing
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// A product license: the product, its version and the licensee it is registered to. It is
    /// sent to the license service as JSON.
    /// </summary>
    public sealed class License
    {
        public string ProductIdentifier { get; set; }

        public string ProductVersion { get; set; }

        public Licensee Licensee { get; set; }

        /// <summary>
        /// Set by the license service on a successful activation; null until then.
        /// </summary>
        public DateTime? ActivationDate { get; set; }

        /// <summary>
        /// The error of the last license check, kept locally and not sent to the service.
        /// </summary>
        [JsonIgnore]
        public LicenseError LastLicenseError { get; set; }
    }
}
