// Stand-in for AutoCAD's COM automation object AcadPreferencesFiles (Preferences.Files): the support
// file search path, folders separated by ";" (empty in the stand-in: the working folder; a run may set it).
namespace Autodesk.AutoCAD.Interop
{
    public class AcadPreferencesFiles
    {
        public string SupportPath { get; set; } = string.Empty;
    }
}
