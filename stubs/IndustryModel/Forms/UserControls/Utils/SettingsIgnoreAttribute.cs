// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.UserControls.Utils.SettingsIgnoreAttribute: a
// property of a SaveRestoreSettings class that is not kept under a key of its own.
namespace Autodesk.Map.IM.Forms.UserControls.Utils
{
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public sealed class SettingsIgnoreAttribute : System.Attribute
    {
    }
}
