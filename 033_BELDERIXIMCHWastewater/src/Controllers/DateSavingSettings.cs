/*
 * Keeps one lazily created, process-wide record of two switches that control automatic setting of
 * modification and creation dates. The switches are read from the active document's settings under
 * a global dependency. Callers get Instance, call LoadSetting with a document, then read the two
 * flags. ClearInstance drops the object, so the next Instance access starts unloaded with both
 * flags false.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.Controllers
{
    public sealed class DateSavingSettings
    {
        private bool isLoadSettings;
        private static DateSavingSettings instance;

        public bool IsLoadSettings { get { return isLoadSettings; } }

        public string DateModificationAutoSetEnabledKey { get { return "DateSet.DateModificationAutoSetEnabled.Default"; } }
        public string DateCreationAutoSetEnabledKey { get { return "DateSet.DateCreationAutoSetEnabled.Default"; } }

        public bool DateModificationAutoSetEnabled { get; private set; }
        public bool DateCreationAutoSetEnabled { get; private set; }

        public void LoadSetting(Document activeDoc)
        {
            LoadDateAutoSetSettings(activeDoc.Settings, Resources.genSettingsThema);
            // This is set only after both reads return, so if a read throws, IsLoadSettings stays
            // false.
            isLoadSettings = true;
        }

        private void LoadDateAutoSetSettings(Database settingsDatabase, string theme)
        {
            var dependency = Dependency.Global;
            DateModificationAutoSetEnabled = settingsDatabase.ReadBoolean(theme, DateModificationAutoSetEnabledKey, dependency, true);
            DateCreationAutoSetEnabled = settingsDatabase.ReadBoolean(theme, DateCreationAutoSetEnabledKey, dependency, false);
        }

        public static DateSavingSettings Instance { get { return instance ?? (instance = new DateSavingSettings()); } }

        public static void ClearInstance()
        {
            instance = null;
        }

    }
}
