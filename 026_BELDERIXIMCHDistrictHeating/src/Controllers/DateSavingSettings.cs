/*
 * Holds two project-level flags for automatic setting of modification and creation dates, read
 * from the active document's settings under a resource-defined theme. Callers share one lazily
 * created instance; LoadSetting must run before the flags hold stored values, and ClearInstance
 * makes the next access start unloaded.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;

namespace BELDERIX.IM.CH.DistrictHeating.Controllers
{
	public sealed class DateSavingSettings
	{
		private bool isLoadSettings;

		public bool IsLoadSettings => isLoadSettings;

		public string DateModificationAutoSetEnabledKey { get; } = "DateSet.DateModificationAutoSetEnabled.Default";

		public string DateCreationAutoSetEnabledKey { get; } = "DateSet.DateCreationAutoSetEnabled.Default";

		public bool DateModificationAutoSetEnabled { get; private set; }

		public bool DateCreationAutoSetEnabled { get; private set; }

		public void LoadSetting(Document activeDoc)
		{
			LoadDateAutoSetSettings(activeDoc.Settings, Properties.Resources.genSettingsThema);
			// Set only after both reads return, so a failing read leaves IsLoadSettings false.
			isLoadSettings = true;
		}

		private void LoadDateAutoSetSettings(Database settingsDatabase, string theme)
		{
			Dependency dependencie = Dependency.Project;

			// When no value is stored, modification stamping defaults to on and creation stamping
			// to off.
			DateModificationAutoSetEnabled = settingsDatabase.ReadBoolean(theme, DateModificationAutoSetEnabledKey, dependencie, true);
			DateCreationAutoSetEnabled = settingsDatabase.ReadBoolean(theme, DateCreationAutoSetEnabledKey, dependencie, false);
		}

		private static DateSavingSettings instance;

		public static DateSavingSettings Instance
		{
			get { return instance ?? (instance = new DateSavingSettings()); }
		}

		public static void ClearInstance() { instance = null; }
	}
}
