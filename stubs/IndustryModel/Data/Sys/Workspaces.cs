// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Sys.Workspaces: the workspaces of the
// system database, its table TB_WORKSPACE.
namespace Autodesk.Map.IM.Data.Sys
{
    public class Workspaces
    {
        internal Workspaces(SysConnection connection)
        {
            Table = new DBTable(connection, "TB_WORKSPACE");
        }

        public DBTable Table { get; }
    }
}
