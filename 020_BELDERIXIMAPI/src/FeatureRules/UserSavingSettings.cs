using System.Collections.Generic;

using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;

namespace BELDERIX.IM.API.FeatureRules
{
    /// <summary>
    /// One instance per settings theme, shared by every rule that asks for that theme, so loaded
    /// values persist for the process.
    /// </summary>
    public sealed class UserSavingSettings
    {
        /// <summary>
        /// Instance for the default theme, the same one rules get through their parameterless
        /// constructors.
        /// </summary>
        public static UserSavingSettings Instance => GetInstance(defaultSettingTheme);

        /// <summary>
        /// Stays false until LoadSetting runs; rules check it to load once.
        /// </summary>
        public bool HasLoadedSettings { get; private set; }

        /// <summary>
        /// Gets if the user name is set automatically when a feature is created.
        /// </summary>
        public bool UserCreationAutoSetEnabled { get; private set; }

        /// <summary>
        /// Settings subsection used for storing the settings.
        /// </summary>
        public string SettingsTheme { get; private set; }

        #region Default settings

        /// <summary>
        /// Settings key used to read the user modification auto set setting.
        /// </summary>
        public string UserModificationAutoSetEnabledKey { get; } = "UserSet.UserModificationAutoSetEnabled.Default";

        /// <summary>
        /// Settings key used to read the user creation auto set setting.
        /// </summary>
        public string UserCreationAutoSetEnabledKey { get; } = "UserSet.UserCreationAutoSetEnabled.Default";

        /// <summary>
        /// Gets if the user name is set automatically when a feature is modified.
        /// </summary>
        public bool UserModificationAutoSetEnabled { get; private set; } = true;

        #endregion

        #region Singleton part

        private static readonly object singletonLock = new object();

        /// <summary>
        /// Defines where the settings are saved.
        /// </summary>
        private static readonly Dependency settingsDependency = Dependency.DocSpecSys;

        private static readonly string defaultSettingTheme = Properties.Resources.genSettingsThema;

        private static Dictionary<string, UserSavingSettings> instances = new Dictionary<string, UserSavingSettings>();

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="UserSavingSettings"/> class with the default settings theme.
        /// </summary>
        public UserSavingSettings()
        {
            // Instances built directly are not registered in the per-theme dictionary.
            this.SettingsTheme = defaultSettingTheme;
        }

        public UserSavingSettings(string settingsTheme)
        {
            this.SettingsTheme = settingsTheme;
        }

        /// <summary>
        /// Gets the singleton instance of a settings class instance for the specified settings theme.
        /// </summary>
        /// <param name="settingsTheme">Value that specifies the name of the theme that contains the settings.</param>
        /// <returns>Singleton instance of this settings class for the specified settings theme.</returns>
        public static UserSavingSettings GetInstance(string settingsTheme)
        {
            // The first check skips the lock once a theme exists; the second inside the lock stops
            // two threads both adding the same theme, which would make Add throw on a duplicate
            // key.
            if (!instances.ContainsKey(settingsTheme))
            {
                lock (singletonLock)
                {
                    if (!instances.ContainsKey(settingsTheme))
                    {
                        instances.Add(settingsTheme, new UserSavingSettings(settingsTheme));
                    }
                }
            }

            // A null theme makes the dictionary lookup throw.
            return instances[settingsTheme];
        }

        #region Load & Save

        /// <summary>
        /// Load all different settings parts from the settings provider into the settings class.
        /// </summary>
        /// <param name="activeDoc">Active map document from which the settings are loaded.</param>
        public void LoadSetting(Document activeDoc)
        {
            // The flag is set only after reading succeeds, so a failed read leaves the instance
            // unloaded and the next rule call retries.
            this.LoadUserAutoSetSettings(activeDoc.Settings);
            this.HasLoadedSettings = true;
        }

        /// <summary>
        /// Load all different user auto set settings parts from the settings provider into the settings class.
        /// </summary>
        /// <param name="settingsDatabase">Database where the settings are saved.</param>
        private void LoadUserAutoSetSettings(Database settingsDatabase)
        {
            // Defaults differ: modification stamping is on and creation stamping is off unless the
            // document settings say otherwise.
            this.UserModificationAutoSetEnabled = settingsDatabase.ReadBoolean(this.SettingsTheme, this.UserModificationAutoSetEnabledKey, settingsDependency, true);

            this.UserCreationAutoSetEnabled = settingsDatabase.ReadBoolean(this.SettingsTheme, this.UserCreationAutoSetEnabledKey, settingsDependency, false);
        }

        #endregion

    }
}
