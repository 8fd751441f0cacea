/*
 * Gives a user-settings tree node its current property and user settings, the full set of user
 * settings, and a Copy that rebinds both.
 */
using System.Collections.Generic;

namespace BELDERIX.IM.DORVIVIO.BOXtools.SettingsOverview
{
	interface IUserSettingsTreeNodeContext
	{
		string CurrentPropertyName { get; }

		UserSettings CurrentUserSettings { get; }

		IEnumerable<UserSettings> UserSettingsRange { get; }

		bool CanBeClicked();

		IUserSettingsTreeNodeContext Copy(string currentPropertyName, UserSettings currentUserSettings);

		bool IsTransferModeEnabled { get; }
		bool HasCurrentPropertyName { get; }
	}
}
