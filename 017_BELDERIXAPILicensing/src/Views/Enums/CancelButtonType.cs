namespace BELDERIX.API.Licensing.Views.Enums
{
    /// <summary>
    /// Defines the function of the cancel button.
    /// </summary>
    public enum CancelButtonType
    {
        /// <summary>
        /// Cancels the selected function without additional consequences.
        /// </summary>
        Cancel,

        /// <summary>
        /// Closes the message dialog.
        /// </summary>
        CloseMessage,

        /// <summary>
        /// Stops the execution of the complete application.
        /// </summary>
        ExitApplication,

        /// <summary>
        /// Does not display a cancel button.
        /// </summary>
        None,
    }
}
