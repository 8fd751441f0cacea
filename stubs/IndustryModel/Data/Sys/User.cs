// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Sys.User: a user of the installation; the
// user logged in (Application.User: the system connection's, else the machine's) with the user groups
// the document lists for that user (TB_USER_GROUP: ID (a GUID), NAME; TB_USER_GROUP_USER: USER_GROUP_ID, USER_NAME).
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Sys
{
    public class User
    {
        public User(Guid id, string name)
        {
            ID = id;
            Name = name;
        }

        internal User(TBConnection connection)
            : this(Guid.Empty, connection?.TBSysConnection?.SelectedUser?.Name ?? Environment.UserName)
        {
            if (connection == null || !connection.ExistsTable("TB_USER_GROUP") || !connection.ExistsTable("TB_USER_GROUP_USER"))
            {
                return;
            }
            using (var command = new SqliteCommand("SELECT g.ID, g.NAME FROM TB_USER_GROUP g JOIN TB_USER_GROUP_USER u ON u.USER_GROUP_ID = g.ID WHERE u.USER_NAME = @user ORDER BY g.NAME", connection.Database))
            {
                command.Parameters.AddWithValue("@user", Name);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        UserGroups.Add(new UserGroup(new Guid(reader.GetString(0)), reader.GetString(1)));
                    }
                }
            }
        }

        /// <summary>The signed-in user of a system connection, with the groups the document's database lists for that user.</summary>
        internal User(string name, SqliteConnection database)
            : this(Guid.Empty, name)
        {
            if (database == null)
            {
                return;
            }
            using (var tables = new SqliteCommand("SELECT COUNT(*) FROM sqlite_master WHERE name IN ('TB_USER_GROUP', 'TB_USER_GROUP_USER')", database))
            {
                if ((long)tables.ExecuteScalar() < 2)
                {
                    return;
                }
            }
            using (var command = new SqliteCommand("SELECT g.ID, g.NAME FROM TB_USER_GROUP g JOIN TB_USER_GROUP_USER u ON u.USER_GROUP_ID = g.ID WHERE u.USER_NAME = @user ORDER BY g.NAME", database))
            {
                command.Parameters.AddWithValue("@user", Name);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        UserGroups.Add(new UserGroup(new Guid(reader.GetString(0)), reader.GetString(1)));
                    }
                }
            }
        }

        public Guid ID { get; }

        public string Name { get; }

        public bool IsAdmin { get; set; }

        public List<UserGroup> UserGroups { get; } = new List<UserGroup>();
    }
}
