/*
 * Identifies one stored setting by user id, key and theme, and gives a normalised form of the user
 * id.
 */
using System;

namespace BELDERIX.IM.DORVIVIO.BOXtools.SettingsOverview {
    public sealed class SettingsKey {
        public SettingsKey(string userId, string key, string theme) {
            UserId = userId;
            Key = key;
            Theme = theme;
        }

        public string UserId { get; set; }
        public string Key { get; set; }
        public string Theme { get; set; }

        /// <summary>
        /// A parseable GUID comes back in lower-case hyphenated form, with any braces dropped.
        /// Anything else is upper-cased as is, so "admin" becomes "ADMIN".
        /// </summary>
        public string FormattedUserId() {
            Guid guid = Guid.Empty;
            if (Guid.TryParse(UserId, out guid))
                return guid.ToString().ToLower();
            return UserId.ToUpper();
        }

        public override string ToString()
        {
            return $"SettingsKey: UserId: [{UserId}], Key: [{Key}], Theme: [{Theme}]";
        }
    }
}
