// Stand-in for Map 3D's AcMapThemeUtilMgd.IThemeChange: a control that follows the host's theme.
namespace AcMapThemeUtilMgd
{
    public interface IThemeChange
    {
        void Register();

        void Unregister();

        void OnThemeChanged();
    }
}
