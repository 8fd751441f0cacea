namespace BELDERIX.IM.CH.LandCH.Constants
{
    /// <summary>
    /// Ribbon identifiers shared between the panel class and its load command attribute, so they
    /// must stay compile-time constants.
    /// </summary>
    internal class LandCHConstants
    {
        /// <summary>
        /// ID of RibbonPanel
        /// </summary>
        public const string RIBBON_PANEL_ID = "PANEL_ID_MutTable";

        /// <summary>
        /// Name of RibbonPanel
        /// </summary>
        public const string RIBBON_PANEL_NAME = "MutTable";

        /// <summary>
        /// Order position of RibbonPanel
        /// </summary>
        public const int RIBBON_PANEL_POSITION = 30;

        /// <summary>
        /// The ribbon load command
        /// </summary>
        public const string MUTTABLE_COMMAND_RIBBONLOAD = "AcRibbon_MutTable";
    }
}
