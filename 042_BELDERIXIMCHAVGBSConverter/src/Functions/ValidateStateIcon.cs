namespace BELDERIX.IM.CH.AVGBS.Converter.Functions
{
    /// <summary>
    /// Class ValidateStateIcon
    /// </summary>
    internal static class ValidateStateIcon
    {
        /// <summary>
        /// The iconpat h_ success
        /// </summary>
        private const string ICONPATH_SUCCESS = "/Includes/checkSuccess16.png";
        /// <summary>
        /// The iconpat h_ error
        /// </summary>
        private const string ICONPATH_ERROR = "/Includes/checkError16.png";
        /// <summary>
        /// The iconpat h_ warning
        /// </summary>
        private const string ICONPATH_WARNING = "/Includes/checkWarning16.png";
        /// <summary>
        /// The iconpat h_ default
        /// </summary>
        private const string ICONPATH_DEFAULT = "/Includes/checkDefault16.png";

        /// <summary>
        /// Gets the name of the icon.
        /// </summary>
        /// <param name="isSuccess">if set to <c>true</c> [is success].</param>
        /// <returns>System.String.</returns>
        internal static string GetIconName(bool isSuccess)
        {
            // Never returns the warning path. Callers use GetWarningIconName for warnings.
            if (isSuccess)
            {
                return ICONPATH_SUCCESS;
            }
            return ICONPATH_ERROR;
        }

        /// <summary>
        /// Gets the name of the icon.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <returns>System.String.</returns>
        internal static string GetIconName(CheckLevel level)
        {
            // Maps each check level to its icon path. Any level other than these three gets the
            // default icon.
            switch (level)
            {
                case CheckLevel.Success:
                    return ICONPATH_SUCCESS;
                case CheckLevel.Warning:
                    return ICONPATH_WARNING;
                case CheckLevel.Error:
                    return ICONPATH_ERROR;
                default:
                    return ICONPATH_DEFAULT;
            }
        }

        /// <summary>
        /// Gets the name of the error icon.
        /// </summary>
        /// <returns>System.String.</returns>
        internal static string GetErrorIconName()
        {
            return ICONPATH_ERROR;
        }

        /// <summary>
        /// Gets the name of the success icon.
        /// </summary>
        /// <returns>System.String.</returns>
        internal static string GetSuccessIconName()
        {
            return ICONPATH_SUCCESS;
        }

        /// <summary>
        /// Gets the name of the default icon.
        /// </summary>
        /// <returns>System.String.</returns>
        internal static string GetDefaultIconName()
        {
            return ICONPATH_DEFAULT;
        }

        internal static string GetWarningIconName()
        {
            return ICONPATH_WARNING;
        }
    }
}
