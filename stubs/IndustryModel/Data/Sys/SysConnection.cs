// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Sys.SysConnection: the connection to the
// system database of an installation. Signing in is played: the selected user is taken as given.
using System;
using Autodesk.Map.IM.Data.Provider;

namespace Autodesk.Map.IM.Data.Sys
{
    public class SysConnection : Provider.Connection
    {
        private string selectedUser;

        public SysConnection(ConnectionIdentifier identifier)
            : base(identifier)
        {
        }

        public void SetSelectedUser(string user, string password)
        {
            if (Database == null)
            {
                throw new InvalidOperationException("The system connection is not open.");
            }
            selectedUser = user;
        }

        /// <summary>The system connection of a document opened by the host, signed in as the user.</summary>
        internal static SysConnection SignedIn(string user) => new SysConnection(null) { selectedUser = user };

        /// <summary>
        /// The system connection of a document the host opens on a SQLite file, signed in as the
        /// user: the document's own file plays the system database's list of documents (TB_DOCUMENTS).
        /// </summary>
        internal static SysConnection SignedIn(string user, Mono.Data.Sqlite.SqliteConnection documentsDatabase) => new SysConnection(null) { selectedUser = user, documentsDatabase = documentsDatabase };

        private Mono.Data.Sqlite.SqliteConnection documentsDatabase;

        public string ConnectionString => Database?.ConnectionString;

        private readonly Users users = new Users();

        /// <summary>
        /// The users of the installation: those of the system database's table TB_USER (ID, NAME,
        /// ISADMIN) when it has one, else the installation's administrator.
        /// </summary>
        public Users Users => Database != null && ExistsTable("TB_USER") ? new Users(this) : users;

        /// <summary>The user groups (TB_USERGROUP: ID, NAME; members in TB_USERGROUP_USER: USERGROUP_ID, USER_ID).</summary>
        public UserGroups UserGroups => new UserGroups(this);

        /// <summary>The workspaces (TB_WORKSPACE: ID, NAME).</summary>
        public Workspaces Workspaces => new Workspaces(this);

        /// <summary>The documents of the workspaces (TB_WORKSPACE_DOCUMENT: WORKSPACE_ID, DOCUMENT_ID).</summary>
        public WorkspaceDocumentList WorkspaceDocumentList => new WorkspaceDocumentList(this);

        /// <summary>The workspaces of the user groups (TB_USERGROUP_WORKSPACE: USERGROUP_ID, WORKSPACE_ID).</summary>
        public UserGroupWorkspaces UserGroupWorkspaces => new UserGroupWorkspaces(this);

        /// <summary>The rows of the query, each as its column values; none when the table is missing.</summary>
        internal System.Collections.Generic.List<object[]> Read(string table, string sql)
        {
            var rows = new System.Collections.Generic.List<object[]>();
            if (Database == null || !ExistsTable(table))
            {
                return rows;
            }
            using (var command = new Mono.Data.Sqlite.SqliteCommand(sql, Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    rows.Add(values);
                }
            }
            return rows;
        }
        /// <summary>The industry models of the system database.</summary>
        public Documents Documents => new Documents(Database ?? documentsDatabase);

        /// <summary>Whether the signed-in user is the installation's system user (TBSYS), or the signed-in user (else the machine's) is an administrator of it.</summary>
        public bool IsTopobaseSystemUser => string.Equals(selectedUser, "TBSYS", StringComparison.OrdinalIgnoreCase) || Users[selectedUser ?? Environment.UserName]?.IsAdmin == true;

        /// <summary>The signed-in user (with the user groups the document lists for that user); null until one is selected.</summary>
        public User SelectedUser => selectedUser == null ? null : new User(selectedUser, documentsDatabase);

        public void LoadMetaTables()
        {
            if (selectedUser == null)
            {
                throw new InvalidOperationException("No user is selected.");
            }
        }

        /// <summary>Whether the signed-in user is the guest (no user selected, or the user GUEST).</summary>
        public bool IsGuestUser => selectedUser == null || string.Equals(selectedUser, "GUEST", StringComparison.OrdinalIgnoreCase);
    }
}
