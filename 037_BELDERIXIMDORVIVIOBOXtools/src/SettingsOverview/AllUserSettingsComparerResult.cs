/*
 * Holds one user's settings, the standard settings and the DiffResult from comparing them. It
 * answers whether a named property matched. It also builds a copy of the user's settings in which
 * chosen properties take the standard user's values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Comparison;

namespace BELDERIX.IM.DORVIVIO.BOXtools.SettingsOverview {
    sealed class AllUserSettingsComparerResult {
        public AllUserSettingsComparerResult(
            UserSettings userSettings,
            UserSettings standardUserSettings,
            DiffResult diffResult) {
            UserSettings = userSettings ?? throw new ArgumentNullException(nameof(userSettings));
            StandardUserSettings = standardUserSettings ??
                                   throw new ArgumentNullException(nameof(standardUserSettings));
            DiffResult = diffResult ?? throw new ArgumentNullException(nameof(diffResult));
        }

        public UserSettings StandardUserSettings { get; }
        public DiffResult DiffResult { get; }
        public UserSettings UserSettings { get; }

        /// <summary>
        /// This is false both when the named field differs and when no child result has that name
        /// at all.
        /// </summary>
        public bool IsEqual(string propertyName) {
            return DiffResult.ChildResults.Any(result => result.ComparedFieldName == propertyName && result.AreEqual);
        }

        public UserSettings TransferSettings(IEnumerable<string> toChangePropertyNames) {
            // Only properties returned by GetPropertiesHavingSettingKeys are candidates. Requested
            // names that match none of them are silently ignored.
            var standardUserSettings = UserSettings.GetPropertiesHavingSettingKeys()
                .Where(propertyFilter => toChangePropertyNames.Contains(propertyFilter.PropertyInfo.Name));

            // Changes go into a new UserSettings built from UserSettings. The instance held by
            // this result is never assigned to.
            var copyUserSettings = new UserSettings(UserSettings);
            foreach(var userSettingsProperty in standardUserSettings)
            {
                PropertyInfo propertyInfo = userSettingsProperty.PropertyInfo;
                // The value is read through the property getter on StandardUserSettings and
                // written through the setter on the copy.
                propertyInfo.SetMethod.Invoke(copyUserSettings, new[] { propertyInfo.GetMethod.Invoke(StandardUserSettings, null) });
            }

            return copyUserSettings;
        }
    }
}
