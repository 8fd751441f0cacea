/*
 * Reads two flags from the active document's settings under a theme taken from the resources and
 * shares them through one lazily created instance. Until LoadSetting runs, both flags and
 * IsLoadSettings stay false; ClearInstance makes the next Instance access start unloaded again.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;

namespace BELDERIX.IM.CH.Electric.Controllers;

/// <summary>
/// Hält die Einstellungen für das automatische Setzen des Erstellungs- und Änderungsdatums,
/// die aus den Settings des aktiven Dokuments gelesen werden.
/// </summary>
public sealed class DateSavingSettings
{
    private bool isLoadSettings = false;
    public bool IsLoadSettings => isLoadSettings;
    public string DateModificationAutoSetEnabledKey => "DateSet.DateModificationAutoSetEnabled.Default";
    public string DateCreationAutoSetEnabledKey => "DateSet.DateCreationAutoSetEnabled.Default";

    public bool DateModificationAutoSetEnabled
    {
        get;
        private set;
    }

    public bool DateCreationAutoSetEnabled
    {
        get;
        private set;
    }

    public void LoadSetting(Document activeDoc)
    {
        LoadDateAutoSetSettings(activeDoc.Settings, BELDERIX.IM.CH.Electric.Properties.Resources.genSettingsThema);
        // Set only after both reads return, so an exception while reading leaves it false.
        isLoadSettings = true;
    }

    private void LoadDateAutoSetSettings(Database settingsDatabase, string theme)
    {
        var dependency = Dependency.SessionCached;

        // The last argument is the fallback, so a missing key enables modification dates but not
        // creation dates.
        DateModificationAutoSetEnabled = settingsDatabase.ReadBoolean(theme, DateModificationAutoSetEnabledKey, dependency, true);
        DateCreationAutoSetEnabled = settingsDatabase.ReadBoolean(theme, DateCreationAutoSetEnabledKey, dependency, false);
    }

    private static DateSavingSettings instance;
    public static DateSavingSettings Instance => instance ??= new DateSavingSettings();

    public static void ClearInstance() => instance = null;
}
