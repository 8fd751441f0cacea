// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Explorer.TreeExplorer: the tree explorer
// profiles of a document, kept in its database: TB_EXPLORER_GROUP (profiles), TB_EXPLORER_GROUPDEF
// (their groups), TB_EXPLORER_ITEM (the items of a group; NODETYPES lists node type ids, "3|7|")
// and TB_EXPLORER_NODETYPE (ID, NAME). The tables are created when first needed.
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Explorer
{
    public class TreeExplorer
    {
        public TreeExplorer(TBConnection connection, Sys.User user)
            : this(connection, user?.Name)
        {
        }

        public TreeExplorer(TBConnection connection, string userName)
        {
            Connection = connection;
            UserName = userName;
            Execute("CREATE TABLE IF NOT EXISTS TB_EXPLORER_GROUP (ID INTEGER PRIMARY KEY, NAME TEXT, USER_NAME TEXT)");
            Execute("CREATE TABLE IF NOT EXISTS TB_EXPLORER_GROUPDEF (ID INTEGER PRIMARY KEY, GROUP_ID INTEGER, DEF_ID INTEGER, PRIO INTEGER)");
            Execute("CREATE TABLE IF NOT EXISTS TB_EXPLORER_ITEM (ID INTEGER PRIMARY KEY, GROUPDEF_ID INTEGER, KEY INTEGER, NAME TEXT, CAPTION TEXT, CATEGORY_ID INTEGER, STATEMENT_ID INTEGER, NODETYPES TEXT)");
            Execute("CREATE TABLE IF NOT EXISTS TB_EXPLORER_NODETYPE (ID INTEGER PRIMARY KEY, NAME TEXT)");
            Groups = new TreeGroupCollection(this);
            GroupDefs = new TreeGroupDefCollection(this);
        }

        public TBConnection Connection { get; }

        public string UserName { get; }

        public TreeGroupCollection Groups { get; }

        public TreeGroupDefCollection GroupDefs { get; }

        public TreeNodeTypes NodeTypes => new TreeNodeTypes(this);

        public TreeObjectCollection<TreeCategory> Categories { get; } = new TreeObjectCollection<TreeCategory>();

        public TreeObjectCollection<TreeStatement> Statements { get; } = new TreeObjectCollection<TreeStatement>();

        public TreeObjectCollection<TreeDefinition> Definitions { get; } = new TreeObjectCollection<TreeDefinition>();

        /// <summary>Runs the statement with the values as parameters @p0, @p1, ...; the id of the row it inserted.</summary>
        internal long Execute(string sql, params object[] values)
        {
            using (var command = new SqliteCommand(sql, Connection.Database))
            {
                for (var i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i] ?? System.DBNull.Value);
                }
                command.ExecuteNonQuery();
            }
            using (var command = new SqliteCommand("SELECT last_insert_rowid()", Connection.Database))
            {
                return (long)command.ExecuteScalar();
            }
        }
    }
}
