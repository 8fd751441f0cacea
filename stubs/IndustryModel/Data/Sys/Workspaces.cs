// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Sys.Workspaces: the workspaces of the
// system database, its table TB_WORKSPACE.
namespace Autodesk.Map.IM.Data.Sys
{
    public class Workspaces : System.Collections.Generic.IEnumerable<Workspace>
    {
        private readonly SysConnection connection;

        internal Workspaces(SysConnection connection)
        {
            this.connection = connection;
            Table = new DBTable(connection, "TB_WORKSPACE");
        }

        /// <summary>The workspace of that name, or null.</summary>
        public Workspace this[string name] => System.Linq.Enumerable.FirstOrDefault(this, w => w.Name == name);

        public System.Collections.Generic.IEnumerator<Workspace> GetEnumerator() =>
            System.Linq.Enumerable.Select(System.Linq.Enumerable.OfType<Row>(Table.GetRows()), row => new Workspace(connection, row)).GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        public DBTable Table { get; }
    }
}
