// Stand-in for Map 3D's AcMapThemeUtilMgd.AcMapThemeUtilMgd: the host's current theme. The stand-in
// host has the light theme.
namespace AcMapThemeUtilMgd
{
    public static class AcMapThemeUtilMgd
    {
        public static AcMapTheme AcMapCurrentTheme { get; } = new AcMapTheme();
    }
}
