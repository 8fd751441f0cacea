// Stand-in for the Industry Model's Autodesk.Map.IM.Settings.Dependency: whom a setting applies to.
// The stand-in keeps CurrentUser (User) settings per user and all others for all users.
namespace Autodesk.Map.IM.Settings
{
    public enum Dependency
    {
        ALL,
        AllUsers,
        CurrentUser,
        User,
        Database,
        Config,
        DocSpecSys,
        ByDocument,
        File,
        System,
        IM_DEPENDENCY_DWGFILE,
        Document,
        Application,
        UserDocument,
        CurrentUserComputer,
        Node,
        Dependent,
        Connection,
        MapSettings,
        BaseNetmodel,
        SERVER,
        MapSetting,
        Drawing,
        Session,
        Local,
        Global,
        KeyFromSystem,
        PerUser,
        RelativeToCurrentMap,
        CURRENT_DOCUMENT,
        All,
        SessionCached,
        UserOnly,
        USER = User,
        APPLICATION = Application,
        DOCUMENT = Document,
    }
}
