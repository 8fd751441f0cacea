// Stand-in for the Industry Model's Autodesk.Map.IM.Settings.Dependency: whom a setting applies to.
// The stand-in keeps CurrentUser settings per user and all others for all users.
namespace Autodesk.Map.IM.Settings
{
    public enum Dependency
    {
        ALL,
        AllUsers,
        CurrentUser,
        Config,
        DocSpecSys,
        ByDocument,
        File,
        Document,
        Application,
    }
}
