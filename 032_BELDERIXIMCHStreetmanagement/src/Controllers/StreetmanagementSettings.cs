/*
 * Reads the default co-section calculation value and the automatic helpline creation flag from the
 * active document's settings under the resource theme. A single lazily created instance is shared.
 * Until LoadSettings runs, CalcCoSectionDefault is 0, AutoCreateHelplines is false and
 * IsLoadSettings is false.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.CH.Streetmanagement.Properties;

namespace BELDERIX.IM.CH.Streetmanagement.Controllers
{
    public sealed class StreetmanagementSettings
    {
        private static StreetmanagementSettings instance;

        public string ItemKeyCalcCoSectionDef { get; private set; } = "Calculate.CoSections.Default";

        public int CalcCoSectionDefault { get; private set; }

        public bool AutoCreateHelplines { get; private set; }

        public string ItemKeyAutoCreateHelplines { get; private set; } = "AutoCreateHelplines";

        public bool IsLoadSettings { get; private set; }

        public void LoadSettings(Document activeDoc)
        {
            // The read passes -1 as its last argument, which sets it apart from the unloaded value
            // 0.
            CalcCoSectionDefault = activeDoc.Settings.ReadInt32(Resources.genSettingsThema,
                ItemKeyCalcCoSectionDef, Dependency.KeyFromSystem, -1);

            AutoCreateHelplines = activeDoc.Settings.ReadBoolean(Resources.genSettingsThema,
                ItemKeyAutoCreateHelplines, Dependency.KeyFromSystem, false);

            // This is set last, so it is true only after both reads return.
            IsLoadSettings = true;
        }

        public static StreetmanagementSettings Instance
        {
            get
            {
                if (instance == null)
                {
                    // The instance is created once and never reset here.
                    instance = new StreetmanagementSettings();
                }
                return instance;
            }
        }
    }
}
