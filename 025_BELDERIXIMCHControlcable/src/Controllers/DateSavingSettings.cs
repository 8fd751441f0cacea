/*
 * Reads two flags from the active document's settings database, under a theme name taken from the
 * project resources, that say whether modification and creation dates are set automatically.
 * Callers use the one shared instance, call LoadSetting with the document, then read the flags.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;

namespace BELDERIX.IM.CH.Controlcable.Controllers
{
    public sealed class DateSavingSettings
    {
        public static DateSavingSettings Instance { get; } = new DateSavingSettings();
        public bool IsLoaded { get; private set; }

        public string DateModificationAutoSetEnabledKey => "DateSet.DateModificationAutoSetEnabled.Default";
        public string DateCreationAutoSetEnabledKey => "DateSet.DateCreationAutoSetEnabled.Default";

        public bool DateModificationAutoSetEnabled { get; private set; }
        public bool DateCreationAutoSetEnabled { get; private set; }
        public void LoadSetting(Document activeDoc)
        {
            LoadDateAutoSetSettings(activeDoc.Settings, Properties.Resources.genSettingsThema);

            // Set only after both reads return, so an exception while reading leaves IsLoaded
            // false.
            IsLoaded = true;
        }
        /// <param name="settingsDatabase">Settings database of the active document</param>
        /// <param name="theme">Theme the settings are read from</param>
        private void LoadDateAutoSetSettings(Database settingsDatabase, string theme)
        {
            Dependency dependency = Dependency.SERVER;

            DateModificationAutoSetEnabled = ((SettingsBase)settingsDatabase).ReadBoolean(theme, DateModificationAutoSetEnabledKey, dependency, true);
            // The last argument differs: true for modification, false for creation.
            DateCreationAutoSetEnabled = ((SettingsBase)settingsDatabase).ReadBoolean(theme, DateCreationAutoSetEnabledKey, dependency, false);
        }
    }
}
