using Autodesk.Map.IM.Settings;
using BELDERIX.IM.CH.Gas.Properties;
using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.CH.Gas.Controllers
{
    /// <summary>
    /// Settings for setting modification and creation dates on save.
    /// </summary>
    public sealed class DateSavingSettings
    {
        private bool isLoadSettings;
        private static DateSavingSettings instance;

        #region Constants

        public bool IsLoadSettings => isLoadSettings;

        /// <summary>
        /// The setting key for Date Modification.
        /// </summary>
        public string DateModificationAutoSetEnabledKey => "DateSet.DateModificationAutoSetEnabled.Default";

        /// <summary>
        /// The setting key for Date Creation.
        /// </summary>
        public string DateCreationAutoSetEnabledKey => "DateSet.DateCreationAutoSetEnabled.Default";

        #endregion Constants

        #region Properties

        /// <summary>
        /// If the date modification should be automatically saved when the state of relevant database entries changes.
        /// </summary>
        public bool DateModificationAutoSetEnabled { get; private set; }

        /// <summary>
        /// If the date creation should be automatically saved when the state of relevant database entries changes.
        /// </summary>
        public bool DateCreationAutoSetEnabled { get; private set; }

        #endregion Properties

        /// <summary>
        /// activeDoc must not be null, because its Settings are read directly.
        /// </summary>
        public void LoadSetting(Document activeDoc)
        {
            LoadDateAutoSetSettings(activeDoc.Settings, Resources.genSettingsThema);
            // This is set only after both reads finish, so if either read throws, IsLoadSettings
            // stays false.
            isLoadSettings = true;
        }

        /// <summary>
        /// Loads the settings for date autoset from the specified settings database.
        /// </summary>
        /// <param name="settingsDatabase">The settings database.</param>
        /// <param name="theme">The theme.</param>
        private void LoadDateAutoSetSettings(Autodesk.Map.IM.Settings.Database settingsDatabase, string theme)
        {
            var baseNetmodel = Dependency.BaseNetmodel;

            // Modification dates default to on and creation dates to off when the document's
            // settings hold no value for these keys under the theme.
            DateModificationAutoSetEnabled = settingsDatabase.ReadBoolean(theme, DateModificationAutoSetEnabledKey, baseNetmodel, true);
            DateCreationAutoSetEnabled = settingsDatabase.ReadBoolean(theme, DateCreationAutoSetEnabledKey, baseNetmodel, false);
        }

        public static DateSavingSettings Instance => instance ?? (instance = new DateSavingSettings());
        public static void ClearInstance()
        {
            // The next Instance access builds a new object whose switches and IsLoadSettings are
            // false until LoadSetting runs again.
            instance = null;
        }
    }
}
