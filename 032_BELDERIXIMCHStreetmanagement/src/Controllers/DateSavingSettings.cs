/*
 * Holds two flags that say whether modification and creation dates are set automatically, read
 * from the active document's settings database under a theme taken from the resources. One lazily
 * created instance is shared. LoadSetting must run before the flags mean anything, because until
 * then both are false. ClearInstance drops the shared instance, so the next access starts
 * unloaded.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.CH.Streetmanagement.Properties;

namespace BELDERIX.IM.CH.Streetmanagement.Controllers
{
    public sealed class DateSavingSettings
    {
        private bool isLoadSettings;

        public bool IsLoadSettings => isLoadSettings;

        public string DateModificationAutoSetEnabledKey => "DateSet.DateModificationAutoSetEnabled.Default";
        public string DateCreationAutoSetEnabledKey => "DateSet.DateCreationAutoSetEnabled.Default";

        public bool DateModificationAutoSetEnabled { get; private set; }
        public bool DateCreationAutoSetEnabled { get; private set; }


        public void LoadSetting(Document activeDoc)
        {
            LoadDateAutoSetSettings(activeDoc.Settings, Resources.genSettingsThema);
            // This is set only after both reads succeed, so a throwing read leaves the instance
            // marked unloaded.
            isLoadSettings = true;
        }

        private void LoadDateAutoSetSettings(Database settingsDatabase, string theme)
        {
            var settingsOverrideNotAllowed = Dependency.KeyFromSystem;

            // The last argument is passed as the default: true for modification and false for
            // creation.
            DateModificationAutoSetEnabled=
                settingsDatabase.ReadBoolean(theme, DateModificationAutoSetEnabledKey, settingsOverrideNotAllowed, true);
            DateCreationAutoSetEnabled =
                settingsDatabase.ReadBoolean(theme, DateCreationAutoSetEnabledKey, settingsOverrideNotAllowed, false);
        }

        private static DateSavingSettings instance;
        /// <summary>
        /// The instance is created on first access and kept until ClearInstance.
        /// </summary>
        public static DateSavingSettings Instance => instance ?? (instance = new DateSavingSettings());

        public static void ClearInstance()
        {
            instance = null;
        }
    }
}
