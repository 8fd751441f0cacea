namespace BELDERIX.API.Licensing.Enums
{
    /// <summary>
    /// Defines the types of messages for licenses.
    /// </summary>
    public enum LicenseMessageTyp
    {
        /// <summary>
        /// Values are explicit, so reordering members does not change their numbers; Info is 2, not
        /// 0.
        /// </summary>
        Warning = 0,
        Error = 1,
        Info = 2,
    }
}
