using Autodesk.Map.IM.Forms.UserControls.Utils;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.CH.JobMapRenderer.Domain;
using Document = Autodesk.Map.IM.Forms.Document;

namespace BELDERIX.IM.CH.JobMapRenderer.Settings
{
    /// <summary>
    /// Diese Klasse dient zur Verwaltung der Einstellungen in Bezug zur Steuerung des MapGuide-Renderings.
    ///
    /// Diese Klasse verwaltet den Settings-Pfad wobei die Settings Datei dann im
    /// <linkto type="BELDERIX.IM.CH.JobMapRenderer.Domain.JobMapRendererObject">JobMapRendererObject</linkto>
    /// gelesen wird.
    /// </summary>
    /// <remarks>Collection of these settings</remarks>
    [SettingsThemaName("AC_JOBMAPRENDERER")]
    internal class JMR_Settings : SaveRestoreSettings
    {
        /// <summary>
        /// Must match the SettingsThemaName attribute on the class so reads and writes use the same
        /// theme.
        /// </summary>
        private const string SETTINGS_THEMA = "AC_JOBMAPRENDERER";
        /// <summary>
        /// Only the settings file path is stored here; the file itself is read elsewhere.
        /// </summary>
        private const string SETTINGS_KEY = "JMRCONFIGFILE";

        #region Properties
        /// <summary>
        /// Bekommt den Settingspfad
        /// </summary>
        /// <value>The path and name of the settings file.</value>
        [SettingsName]
        public string SettingsPathName { get; set; }

        #endregion // Properties

        #region Methods
        /// <summary>
        /// Gets the saved JobMapRenderer settings
        /// </summary>
        /// <param name="document">Map.IM.Forms.Document</param>
        /// <param name="dependency">Map.IM.Settings.Dependency</param>
        /// <returns>Instance of <linkto type="BELDERIX.IM.CH.JobMapRenderer.Settings.JMR_Settings">JMR_Settings</linkto></returns>
        public static JMR_Settings GetInstance(Document document, Dependency dependency)
        {
            return GetInstance<JMR_Settings>(document, dependency);
        }

        /// <summary>
        /// Loads the JMR resource setting file from settings.
        /// </summary>
        /// <param name="dependency">Dependency, die die JMR_Settings Klasse dann mit Werten füllt</param>
        /// <returns>true: Die Settings wurden gefunden, false: keine Settings gefunden</returns>
        public override bool LoadSettings(Dependency dependency)
        {
            if (!base.LoadSettings(dependency))
            {
                return false;
            }

            if (!Settings.Exists(SETTINGS_THEMA, SETTINGS_KEY, dependency))
            {
                return false;
            }

            SettingsPathName = Settings.ReadString(SETTINGS_THEMA, SETTINGS_KEY, dependency, "");

            return true;
        }

        /// <summary>
        /// Saves the current JobMapRenderer configuration settings.
        /// </summary>
        /// <param name="dependency">Dependency</param>
        public override void Save(Dependency dependency)
        {
            // Writes the path as is, including null or empty values.
            Settings.Write(SETTINGS_THEMA, SETTINGS_KEY, dependency, SettingsPathName);
        }

        #endregion // Methods
    }
}
