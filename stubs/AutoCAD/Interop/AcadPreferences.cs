// Stand-in for AutoCAD's COM automation object AcadPreferences (AcadApplication.Preferences), read late-bound.
namespace Autodesk.AutoCAD.Interop
{
    public class AcadPreferences
    {
        public AcadPreferencesFiles Files { get; } = new AcadPreferencesFiles();
    }
}
