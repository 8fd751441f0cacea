/*
 * Compares every user's settings, except the entry that shares the standard user's UserId, against
 * the standard user's settings. Create runs the comparison and hands the finished list to the
 * private constructor, so Create is the only way to build an instance.
 */
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.DORVIVIO.BOXtools.SettingsOverview {
    sealed class AllUserSettingsComparer {
        private AllUserSettingsComparer(IEnumerable<AllUserSettingsComparerResult> allUserSettingsComparerResults) {
            AllUserSettingsComparerResults.AddRange(allUserSettingsComparerResults);
        }

        public List<AllUserSettingsComparerResult> AllUserSettingsComparerResults { get; } = new List<AllUserSettingsComparerResult>();

        public static AllUserSettingsComparer Create(IEnumerable<UserSettings> allUserSettings, UserSettings standardUserSettings) {
            var allUserSettingsComparerResults = new List<AllUserSettingsComparerResult>();
            // The filter drops the standard user so it is never compared with itself. An empty
            // input, or one holding only the standard user, gives an empty result list.
            foreach(var customUserSettings in allUserSettings.Where(settingsFilter => settingsFilter.UserId != standardUserSettings.UserId)) {
                var comparerResult = new AllUserSettingsComparerResult(customUserSettings,
                    standardUserSettings, customUserSettings.Compare(standardUserSettings));
                allUserSettingsComparerResults.Add(comparerResult);
            }

            return new AllUserSettingsComparer(allUserSettingsComparerResults);
        }
    }
}
