namespace BELDERIX.IM.CH.Licensing
{
    using BELDERIX.IM.CH.Licensing.Properties;

    /// <summary>
    /// A license error, named by its resource key (for example NORLAVAN20005_InvalidCustomer).
    /// </summary>
    public sealed class LicenseError
    {
        private const string InvalidCustomerErrorKey = "NORLAVAN20005_InvalidCustomer";

        private LicenseError(string errorKey)
        {
            ErrorKey = errorKey;
        }

        public string ErrorKey { get; }

        /// <summary>
        /// Details of the error: the service reply or the exception that caused it.
        /// </summary>
        public object ErrorData { get; set; }

        public static LicenseError CreateLicenseErrorByKey(string errorKey)
        {
            return new LicenseError(errorKey);
        }

        public bool IsInvalidCustomerError()
        {
            return ErrorKey == InvalidCustomerErrorKey;
        }

        /// <summary>
        /// The translated error text; a key without a text is shown as it is.
        /// </summary>
        public override string ToString()
        {
            return (ErrorKey == null ? null : Resources.ResourceManager.GetString(ErrorKey, Resources.Culture)) ?? ErrorKey;
        }
    }
}
