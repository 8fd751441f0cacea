/*
 * Stores and reads the path of the last used .flmc file in the active document's settings, under a
 * fixed section and key tied to the DWG file. Without an active document, reading gives an empty
 * string and writing is skipped.
 */
using Autodesk.Map.IM.Settings;
using System.Windows;

namespace BELDERIX.IM.CH.AcMgLayerMan.IO
{
    public static class FdoLayerManagerTbSettingsController
    {
        /// <summary>
        /// Must be unique!!
        /// </summary>
        private const string FDO_LAYER_MANAGER_THEMA = "BELDERIX.FDOLAYERMANAGER";
        private const string LAST_USED_KEY = "BELDERIX.LASTUSEDKEY";

        internal static string ReadLastUsedSetting()
        {
            Autodesk.Map.IM.Forms.Document document = Autodesk.Map.IM.Forms.Application.Active.Documents.Active;
            if (document == null)
                return string.Empty;
            return document.Settings.ReadString(FDO_LAYER_MANAGER_THEMA, LAST_USED_KEY, Dependency.IM_DEPENDENCY_DWGFILE);
        }

        public static void WriteSettings(string filepath)
        {
            Autodesk.Map.IM.Forms.Document document = Autodesk.Map.IM.Forms.Application.Active.Documents.Active;
            if (document == null)
                return;
            // Null becomes an empty string, which LoadSettingsFromDB later treats as no stored
            // path.
            filepath = filepath ?? string.Empty;
            try
            {
                document.Settings.Write(FDO_LAYER_MANAGER_THEMA, LAST_USED_KEY, Dependency.IM_DEPENDENCY_DWGFILE, filepath);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
