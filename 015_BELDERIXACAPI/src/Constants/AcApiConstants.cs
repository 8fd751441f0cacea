/*
 * Default identifiers, names and titles for a ribbon tab and panel, visible only inside this
 * assembly; each ID string differs from the display texts, and name and title match.
 */
namespace BELDERIX.AC.API.Constants
{
    internal static class AcApiConstants
    {
        internal const string DEFAULT_RIBBON_PANEL_ID = "PANEL_ID_DEFAULT";
        internal const string DEFAULT_RIBBON_PANEL_NAME = "Default Panel";
        internal const string DEFAULT_RIBBON_PANEL_TITLE = "Default Panel";
        internal const string DEFAULT_RIBBON_TAB_ID = "TAB_ID_DEFAULT";
        internal const string DEFAULT_RIBBON_TAB_NAME = "Default Tab";
        internal const string DEFAULT_RIBBON_TAB_TITLE = "Default Tab";

    }
}
