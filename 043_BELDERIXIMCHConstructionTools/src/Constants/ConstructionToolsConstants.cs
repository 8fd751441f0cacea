/*
 * Holds compile-time string identifiers and one integer setting for a ribbon panel and a
 * ribbon-load command, kept together in one internal class.
 */
namespace BELDERIX.IM.CH.ConstructionTools.Constants
{
    internal class ConstructionToolsConstants
    {
        public const string RIBBON_PANEL_ID = "PANEL_ID_COGOS";
        public const string RIBBON_PANEL_NAME = "COGO_CHANGE_RADIUS";
        public const int RIBBON_PANEL_POSITION = 50;
        public const string CUSTOMCOGOS_COMMAND_RIBBONLOAD = "AcRibbon_CustomCogos";
    }
}
