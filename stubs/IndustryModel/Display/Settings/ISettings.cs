// Stand-in for the Industry Model's Autodesk.Map.IM.Display.Settings.ISettings: the display settings
// service that the default layer definitions are made with (none of its members is read here).
namespace Autodesk.Map.IM.Display.Settings
{
    public interface ISettings
    {
    }
}
