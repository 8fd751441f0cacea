using System.Reflection;

namespace BELDERIX.IM.DORVIVIO.BOXtools.SettingsOverview
{
    /// <summary>
    /// A settings property of UserSettings with the key and theme it is stored under.
    /// </summary>
    sealed class UserSettingsProperty
    {
        public UserSettingsProperty(PropertyInfo propertyInfo, SettingsKey settingsKey)
        {
            PropertyInfo = propertyInfo;
            SettingsKey = settingsKey;
        }

        public PropertyInfo PropertyInfo { get; }

        public SettingsKey SettingsKey { get; }
    }
}
