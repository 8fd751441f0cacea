// Stand-in for Map 3D's AcMapThemeUtilMgd.AcMapThemeSingleton<T>: one shared instance per type.
namespace AcMapThemeUtilMgd
{
    public static class AcMapThemeSingleton<T> where T : new()
    {
        public static T Instance { get; } = new T();
    }
}
