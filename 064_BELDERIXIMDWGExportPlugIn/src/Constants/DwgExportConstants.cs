/*
 * Constant strings and a number naming the ribbon panel, its position and two commands.
 */
namespace BELDERIX.IM.DWG.Export.PlugIn.Constants
{
    internal static class DwgExportConstants
    {
        public const string RIBBON_PANEL_ID = "PANEL_ID_DwgExport";

        public const int RIBBON_PANEL_POSITION = 40;

        public const string COMMAND_RIBBONLOAD = "GBRIBBON_DWGEXPORT";

        public const string COMMAND_STARTMAPTODWG = "GB_MAPTODWG";
    }
}
