using System.ComponentModel;

namespace BELDERIX.IM.CH.AVGBS.Converter.Functions
{
    /// <summary>
    /// Numeric values are fixed explicitly. Description holds the German display text.
    /// </summary>
    public enum CheckLevel
    {
        /// <summary>
        /// Ok
        /// </summary>
        [Description("Erfolgreich")]
        Success = 0,
        /// <summary>
        /// Error
        /// </summary>
        [Description("Fehler")]
        Error = 1,
        /// <summary>
        /// Warning
        /// </summary>
        [Description("Warnung")]
        Warning = 2
    }
}
