namespace BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.IO
{

    using Autodesk.Map.IM.Settings;
    using Dependency = Autodesk.Map.IM.Settings.Dependency;

    /// <summary> Controller for the settings related FDO Layer Manager. </summary>
    public static class FdoLayerManagerTbSettingsController
    {
        /// <summary>
        /// FdoLayerManager Thema, used to identify all  FdoLayerManager settings on a drawing.
        /// </summary>
        private const string FDO_LAYER_MANAGER_THEMA = "BELDERIX.FDOLAYERMANAGER";

        /// <summary>
        /// Thema key for Settings path
        /// </summary>
        private const string LAST_USED_KEY = "BELDERIX.LASTUSEDKEY";

        ///<summary> Read setting </summary>
        internal static string ReadLastUsedSetting()
        {
            // Without an active document there is nowhere to read from, so an empty path is
            // returned.
            var document = Autodesk.Map.IM.Forms.Application.Active.Documents.Active;
            if (document == null)
            {
                return string.Empty;
            }
            // Stored per drawing, so each drawing remembers its own last preset file.
            string readString = ((SettingsBase)document.Settings).ReadString(FDO_LAYER_MANAGER_THEMA, LAST_USED_KEY, Dependency.Drawing);
            return readString;
        }

        ///<summary> Write setting </summary>
        public static void WriteSettings(string filepath)
        {
            // Without an active document nothing is written.
            var document = Autodesk.Map.IM.Forms.Application.Active.Documents.Active;
            if (document == null)
            {
                return;
            }

            // Null becomes an empty string before it is written.
            filepath = (filepath == null) ? string.Empty : filepath;
            try
            {
                { ((SettingsBase)document.Settings).Write(FDO_LAYER_MANAGER_THEMA, LAST_USED_KEY, Dependency.Drawing, filepath); }
            }
            catch (System.Exception ex)
            {
                // Write failures are shown to the user and not passed on to the caller.
                System.Windows.MessageBox.Show(ex.Message);
            }
        }
    }
}
