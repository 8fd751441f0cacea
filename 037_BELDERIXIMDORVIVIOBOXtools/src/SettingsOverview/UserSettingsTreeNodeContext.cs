/*
 * Carries the range of users a settings tree is built for and, once copied, the user and property
 * a node stands for. Clicking is always allowed and transfer mode is always off.
 */
using System.Collections.Generic;

namespace BELDERIX.IM.DORVIVIO.BOXtools.SettingsOverview
{
    /// <summary>
    /// Settings tree context of the overview tabs: every node may be clicked, nothing is
    /// transferred.
    /// </summary>
    internal sealed class UserSettingsTreeNodeContext : IUserSettingsTreeNodeContext
    {
        /// <summary>
        /// The range is kept as given, not copied into a list, so a lazy sequence is enumerated
        /// again on every read.
        /// </summary>
        public UserSettingsTreeNodeContext(IEnumerable<UserSettings> userSettingsRange)
        {
            UserSettingsRange = userSettingsRange;
        }

        private UserSettingsTreeNodeContext(IEnumerable<UserSettings> userSettingsRange, string currentPropertyName, UserSettings currentUserSettings)
            : this(userSettingsRange)
        {
            CurrentPropertyName = currentPropertyName;
            CurrentUserSettings = currentUserSettings;
        }

        public string CurrentPropertyName { get; }

        public UserSettings CurrentUserSettings { get; }

        public IEnumerable<UserSettings> UserSettingsRange { get; }

        public bool CanBeClicked() => true;

        /// <summary>
        /// The copy shares the same range reference and only sets the current property and user.
        /// </summary>
        public IUserSettingsTreeNodeContext Copy(string currentPropertyName, UserSettings currentUserSettings)
        {
            return new UserSettingsTreeNodeContext(UserSettingsRange, currentPropertyName, currentUserSettings);
        }

        public bool IsTransferModeEnabled => false;

        /// <summary>
        /// Null and empty names both count as none, as for a user node whose context is copied with
        /// a null name.
        /// </summary>
        public bool HasCurrentPropertyName => !string.IsNullOrEmpty(CurrentPropertyName);
    }
}
