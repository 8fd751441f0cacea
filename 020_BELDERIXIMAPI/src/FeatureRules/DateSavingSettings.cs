/*
 * Holds the two switches that decide whether the date rules stamp creation and modification dates,
 * with one cached instance per settings theme. GetInstance creates instances on demand inside a
 * lock. LoadSetting then reads both switches from the document's settings database under the
 * instance's theme, and the rules check HasLoadedSettings so this happens only once.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using System.Collections.Generic;

namespace BELDERIX.IM.API.FeatureRules
{
    /// <summary>
    /// Einstellungen für die Datum setzen Regeln 
    /// </summary>
    public sealed class DateSavingSettings
    {
        #region fields

        private static readonly object singletonLock = new object();
        private static readonly Dependency settingsDependency = Dependency.Config;
        private static readonly string defaultSettingTheme = Properties.Resources.genSettingsThema;
        private static Dictionary<string, DateSavingSettings> instances = new Dictionary<string, DateSavingSettings>();

        #endregion fields

        #region properties

        public static DateSavingSettings Instance => GetInstance(defaultSettingTheme);

        public bool HasLoadedSettings { get; private set; }

        /// <summary>
        /// Until LoadSetting runs, modification stamping reads as enabled and creation stamping as
        /// disabled, matching the defaults passed to ReadBoolean.
        /// </summary>
        public bool DateModificationAutoSetEnabled { get; private set; } = true;

        public bool DateCreationAutoSetEnabled { get; private set; }

        public string DateModificationAutoSetEnabledKey { get; } = "DateSet.DateModificationAutoSetEnabled.Default";

        public string DateCreationAutoSetEnabledKey { get; } = "DateSet.DateCreationAutoSetEnabled.Default";

        public string SettingsTheme { get; private set; }

        #endregion properties

        #region constructor

        public DateSavingSettings()
        {
            SettingsTheme = defaultSettingTheme;
        }

        public DateSavingSettings(string settingsTheme)
        {
            SettingsTheme = settingsTheme;
        }

        #endregion

        #region methods

        public static DateSavingSettings GetInstance(string settingsTheme)
        {
            // The check is repeated inside the lock so that two threads missing the same theme add
            // it once, instead of the second Add throwing on a duplicate key.
            if (!instances.ContainsKey(settingsTheme))
            {
                lock (singletonLock)
                {
                    if (!instances.ContainsKey(settingsTheme))
                    {
                        instances.Add(settingsTheme, new DateSavingSettings(settingsTheme));
                    }
                }
            }

            return instances[settingsTheme];
        }

        public void LoadSetting(Document activeDoc)
        {
            LoadDateAutoSetSettings(activeDoc.Settings);
            HasLoadedSettings = true;
        }

        private void LoadDateAutoSetSettings(Database settingsDatabase)
        {
            DateModificationAutoSetEnabled = settingsDatabase.ReadBoolean(
                SettingsTheme,
                DateModificationAutoSetEnabledKey,
                settingsDependency,
                true);

            // A missing creation key falls back to false, so creation dates stay off unless the
            // settings turn them on.
            DateCreationAutoSetEnabled = settingsDatabase.ReadBoolean(
                SettingsTheme,
                DateCreationAutoSetEnabledKey,
                settingsDependency,
                false);
        }

        #endregion methods
    }
}
