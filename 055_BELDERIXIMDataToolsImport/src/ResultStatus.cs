namespace BELDERIX.IM.Data.Tools.Import
{
    /// <summary>
    /// Enum for result status.
    /// </summary>
    enum ResultStatus
    {
        /// <summary>
        /// Step and run outcomes; GetResult ranks Abortion above Error above Warning.
        /// </summary>
        Success,
        Abortion,
        Error,
        Warning,
    }
}
