/*
 * Supplies context to settings-tree nodes in transfer mode. The root context is built from a
 * comparer and exposes each comparer result's UserSettings as the range, or an empty range when
 * the comparer is null. Copy creates child contexts that share the range and comparer and add a
 * property name and a settings object. CanBeClicked enables a node when it has no settings, when
 * no comparer result matches its settings, or when that result's diff reports a difference.
 */
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.DORVIVIO.BOXtools.SettingsOverview
{
	internal sealed class TransferSettingsTreeNodeContext : IUserSettingsTreeNodeContext
	{
		public IEnumerable<UserSettings> UserSettingsRange { get; }

		public string CurrentPropertyName { get; }

		public UserSettings CurrentUserSettings { get; }

		public AllUserSettingsComparer AllUserSettingsComparer { get; }

		public TransferSettingsTreeNodeContext(AllUserSettingsComparer allUserSettingsComparer)
		{
			AllUserSettingsComparer = allUserSettingsComparer;
			UserSettingsRange = allUserSettingsComparer?.AllUserSettingsComparerResults.Select((AllUserSettingsComparerResult result) => result.UserSettings) ?? Enumerable.Empty<UserSettings>();
		}

		public TransferSettingsTreeNodeContext(IUserSettingsTreeNodeContext userSettingsTreeNodeContext, string currentPropertyName, UserSettings currentUserSettings)
		{
			UserSettingsRange = userSettingsTreeNodeContext.UserSettingsRange;
			// The cast requires the parent context to be a TransferSettingsTreeNodeContext; any
			// other implementation throws InvalidCastException.
			AllUserSettingsComparer = ((TransferSettingsTreeNodeContext)userSettingsTreeNodeContext).AllUserSettingsComparer;
			CurrentPropertyName = currentPropertyName;
			CurrentUserSettings = currentUserSettings;
		}

		public IUserSettingsTreeNodeContext Copy(string currentPropertyName, UserSettings currentUserSettings)
		{
			return new TransferSettingsTreeNodeContext(this, currentPropertyName, currentUserSettings);
		}

		public bool CanBeClicked()
		{
			if (CurrentUserSettings == null)
			{
				return true;
			}
			// The match uses ==, so the node's settings object is looked up in the comparer
			// results. A node whose settings equal their comparison target (AreEqual true) is not
			// clickable.
			AllUserSettingsComparerResult allUserSettingsComparerResult = AllUserSettingsComparer.AllUserSettingsComparerResults.FirstOrDefault((AllUserSettingsComparerResult result) => result.UserSettings == CurrentUserSettings);
			if (allUserSettingsComparerResult == null)
			{
				return true;
			}
			return !allUserSettingsComparerResult.DiffResult.AreEqual;
		}

		public bool IsTransferModeEnabled => true;

		public bool HasCurrentPropertyName => !string.IsNullOrEmpty(CurrentPropertyName);
	}
}
