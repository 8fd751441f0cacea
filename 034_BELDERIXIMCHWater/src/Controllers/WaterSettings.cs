using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.CH.Water.Properties;

namespace BELDERIX.IM.CH.Water.Controllers
{
    /// <summary>
    /// Wassernetz Einstellungen
    /// </summary>
    public sealed class WaterSettings
    {
        /// <summary>
        /// Settings Key
        /// </summary>
        public string ItemKeySpreadDist { get { return "Spread.Distance"; } }

        /// <summary>
        /// Settings Key
        /// </summary>
        public string ItemKeySnapRadius { get { return "Spread.Snap.Radius"; } }

        /// <summary>
        /// Settings Key
        /// </summary>
        public string ItemKeyComplexLabels { get { return "ComplexLabels.Line"; } }

        /// <summary>
        /// Stays null until LoadSettings runs. The value is kept as the raw setting string and is
        /// not parsed here.
        /// </summary>
        private string spreadDist;

        /// <summary>
        /// Spreadthema Abstand
        /// </summary>
        public string SpreadDist { get { return spreadDist; } }

        private string snapRadius;

        /// <summary>
        /// Spreadthema Snap Radius
        /// </summary>
        public string SnapRadius { get { return snapRadius; } }

        private bool generateComplexLabels;

        /// <summary>
        /// Komplexe Beschriftungen für Leitungen erstellen
        /// </summary>
        public bool GenerateComplexLabels { get { return generateComplexLabels; } }

        /// <summary>
        /// Settings laden aus den Documenteinstellungen
        /// </summary>
        public void LoadSettings(Document document)
        {
            // All three values are read relative to the current map, so LoadSettings must run
            // again after switching maps, or the previous map's values remain.
            spreadDist = document.Settings.ReadString(
                Resources.genSettingsThema,
                ItemKeySpreadDist,
                Dependency.RelativeToCurrentMap);

            snapRadius = document.Settings.ReadString(
                Resources.genSettingsThema,
                ItemKeySnapRadius,
                Dependency.RelativeToCurrentMap);

            generateComplexLabels = document.Settings.ReadBoolean(
                Resources.genSettingsThema,
                ItemKeyComplexLabels,
                Dependency.RelativeToCurrentMap);
        }

        private static WaterSettings instance;

        /// <summary>
        /// Singleton
        /// </summary>
        public static WaterSettings Instance
        {
            // Created on first access without loading anything, so LoadSettings must be called
            // before the values are read.
            get { return instance ?? (instance = new WaterSettings()); }
        }
    }
}
