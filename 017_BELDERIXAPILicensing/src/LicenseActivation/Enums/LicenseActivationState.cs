namespace BELDERIX.API.Licensing.LicenseActivation.Enums
{
    /// <summary>
    /// Success is the first member and so the zero default. An unassigned state therefore reads as
    /// Success.
    /// </summary>
    internal enum LicenseActivationState
    {
        Success,
        /// <summary>
        /// if there is a bad request, and all calls are maybe with wrong endpoint, credentials, ...
        /// </summary>
        Unauthorized,
        /// <summary>
        /// Server call failed, internet not available, ....
        /// in case of license activation with stored access  token
        /// </summary>
        NetworkError,
        /// <summary>
        /// Different unknown errors
        /// </summary>
        UnknownError,
    }
}
