/*
 * Holds the ribbon panel ids, panel positions and ribbon load command names for the Labels and
 * Search panels.
 */
namespace BELDERIX.IM.MAP.BOXtools.Constants
{
    internal static class BOXtoolsConstants
    {
        public const string LABELS_RIBBON_PANEL_ID = "PANEL_ID_Labels";
        public const int LABELS_RIBBON_PANEL_POSITION = 20;
        public const string LABELS_COMMAND_RIBBONLOAD = "GBRIBBON_LABELS";

        public const string SEARCH_RIBBON_PANEL_ID = "PANEL_ID_Search";
        public const int SEARCH_RIBBON_PANEL_POSITION = 60;
        public const string SEARCH_COMMAND_RIBBONLOAD = "GBRIBBON_FIDSEARCH";
    }
}
