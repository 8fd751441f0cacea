/*
 * Keeps two per-map flags that say whether modification and creation dates are stamped
 * automatically, read from the active document's settings under the resource theme. Callers get
 * the shared object through Instance, call LoadSetting, then read the flags, with IsLoadSettings
 * reporting whether a load has run. ClearInstance drops the object, so the next access starts
 * unloaded with both flags false.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.CH.Water.Properties;

namespace BELDERIX.IM.CH.Water.Controllers
{
    public sealed class DateSavingSettings
    {
        #region Properties

        private bool isLoadSettings;

        public bool IsLoadSettings
        {
            get { return isLoadSettings; }
        }

        public string DateModificationAutoSetEnabledKey
        {
            get { return "DateSet.DateModificationAutoSetEnabled.Default"; }
        }

        public string DateCreationAutoSetEnabledKey
        {
            get { return "DateSet.DateCreationAutoSetEnabled.Default"; }
        }

        public bool DateModificationAutoSetEnabled { get; private set; }
        public bool DateCreationAutoSetEnabled { get; private set; }

        #endregion

        #region Public Methods

        public void LoadSetting(Document activeDoc)
        {
            LoadDateAutoSetSettings(activeDoc.Settings, Resources.genSettingsThema);

            // Set only after both reads return, so a read that throws leaves the object marked as
            // not loaded.
            isLoadSettings = true;
        }

        #endregion

        #region Private Methods

        private void LoadDateAutoSetSettings(Database settingsDatabase, string theme)
        {
            const Dependency dependency = Dependency.RelativeToCurrentMap;

            // The trailing argument is the fallback when the key is absent: modification stamping
            // falls back to on, creation stamping to off.
            DateModificationAutoSetEnabled = settingsDatabase.ReadBoolean(
                theme, DateModificationAutoSetEnabledKey,
                dependency, true);

            DateCreationAutoSetEnabled = settingsDatabase.ReadBoolean(
                theme, DateCreationAutoSetEnabledKey,
                dependency, false);
        }

        #endregion

        #region Singleton

        #region Variables

        private static DateSavingSettings instance;

        #endregion

        #region Property

        /// <summary>
        /// Singleton
        /// </summary>
        public static DateSavingSettings Instance
        {
            // Created on first access; after ClearInstance a new, unloaded object is built here.
            get { return instance ?? (instance = new DateSavingSettings()); }
        }

        #endregion

        /// <summary>
        /// Clean all settings.
        /// </summary>
        public static void ClearInstance()
        {
            instance = null;
        }

        #endregion
    }
}
