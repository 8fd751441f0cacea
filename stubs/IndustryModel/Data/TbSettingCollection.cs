// Stand-in for the Industry Model's settings table of a document (TBConnection.TbSettings): the rows
// of TB_SETTINGS (ITEMTHEMA in upper case, ITEMKEY, ITEMVALUE, USER_ID), created when first needed.
// The dependency "CurrentUser" (or "User") gives the rows of the user, any other those of "ALL".
using System;
using Autodesk.Map.IM.Data.Doc;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public class TbSettingCollection : System.Collections.Generic.IEnumerable<TbSetting>
    {
        private readonly TBConnection connection;

        internal TbSettingCollection(TBConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>The setting, or null when none is stored.</summary>
        public TbSetting GetSetting(string thema, string key, string dependency, string userName)
        {
            if (!connection.ExistsTable("TB_SETTINGS"))
            {
                return null;
            }
            var userId = UserId(dependency, userName);
            using (var command = new SqliteCommand("SELECT ITEMVALUE FROM TB_SETTINGS WHERE ITEMTHEMA = @thema AND ITEMKEY = @key AND USER_ID = @user", connection.Database))
            {
                command.Parameters.AddWithValue("@thema", thema.ToUpperInvariant());
                command.Parameters.AddWithValue("@key", key);
                command.Parameters.AddWithValue("@user", userId);
                using (var reader = command.ExecuteReader())
                {
                    return reader.Read() ? new TbSetting(thema, key, userId, reader.IsDBNull(0) ? null : reader.GetString(0)) : null;
                }
            }
        }

        /// <summary>The values of a collection setting, rows KEY:0, KEY:1, ... in order.</summary>
        public string[] GetCollection(string thema, string key, string dependency)
        {
            var values = new System.Collections.Generic.List<string>();
            if (connection.ExistsTable("TB_SETTINGS"))
            {
                using (var command = new SqliteCommand("SELECT ITEMVALUE FROM TB_SETTINGS WHERE ITEMTHEMA = @thema AND SUBSTR(ITEMKEY, 1, @start - 1) = @key AND USER_ID = @user ORDER BY CAST(SUBSTR(ITEMKEY, @start) AS INTEGER)", connection.Database))
                {
                    command.Parameters.AddWithValue("@thema", thema.ToUpperInvariant());
                    command.Parameters.AddWithValue("@key", key + ":");
                    command.Parameters.AddWithValue("@start", key.Length + 2);
                    command.Parameters.AddWithValue("@user", UserId(dependency, null));
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            values.Add(reader.IsDBNull(0) ? string.Empty : reader.GetString(0));
                        }
                    }
                }
            }
            return values.ToArray();
        }

        /// <summary>Replaces the values of a collection setting.</summary>
        public void SetCollection(string thema, string key, string dependency, System.Collections.Generic.IEnumerable<string> values)
        {
            DeleteRows("SUBSTR(ITEMKEY, 1, LENGTH(@key)) = @key", thema, key + ":", dependency);
            var index = 0;
            foreach (var value in values)
            {
                Insert(new TbSetting(thema, key + ":" + index++, UserId(dependency, null), value));
            }
        }

        /// <summary>Deletes the setting's row and its collection values.</summary>
        public void Delete(string thema, string key, string dependency)
        {
            DeleteRows("ITEMKEY = @key", thema, key, dependency);
            DeleteRows("SUBSTR(ITEMKEY, 1, LENGTH(@key)) = @key", thema, key + ":", dependency);
        }

        private void DeleteRows(string keyCondition, string thema, string key, string dependency)
        {
            if (!connection.ExistsTable("TB_SETTINGS"))
            {
                return;
            }
            using (var command = new SqliteCommand("DELETE FROM TB_SETTINGS WHERE ITEMTHEMA = @thema AND " + keyCondition + " AND USER_ID = @user", connection.Database))
            {
                command.Parameters.AddWithValue("@thema", thema.ToUpperInvariant());
                command.Parameters.AddWithValue("@key", key);
                command.Parameters.AddWithValue("@user", UserId(dependency, null));
                command.ExecuteNonQuery();
            }
        }

        /// <summary>The settings stored under the theme, of every key and user.</summary>
        public System.Collections.Generic.List<TbSetting> GetThemeSettings(string thema)
        {
            var settings = new System.Collections.Generic.List<TbSetting>();
            if (!connection.ExistsTable("TB_SETTINGS"))
            {
                return settings;
            }
            using (var command = new SqliteCommand("SELECT ITEMKEY, USER_ID, ITEMVALUE FROM TB_SETTINGS WHERE ITEMTHEMA = @thema", connection.Database))
            {
                command.Parameters.AddWithValue("@thema", thema.ToUpperInvariant());
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        settings.Add(new TbSetting(thema, reader.GetString(0), reader.GetString(1), reader.IsDBNull(2) ? null : reader.GetString(2)));
                    }
                }
            }
            return settings;
        }

        /// <summary>Writes the setting's value to its row.</summary>
        public void Update(TbSetting setting)
        {
            Execute("UPDATE TB_SETTINGS SET ITEMVALUE = @value WHERE ITEMTHEMA = @thema AND ITEMKEY = @key AND USER_ID = @user", setting);
        }


        /// <summary>Writes a new row.</summary>
        public void Insert(TbSetting setting)
        {
            CreateTable();
            Execute("INSERT INTO TB_SETTINGS (ITEMTHEMA, ITEMKEY, ITEMVALUE, USER_ID) VALUES (@thema, @key, @value, @user)", setting);
        }

        /// <summary>Writes the new row.</summary>
        public void Add(TbSetting setting) => Insert(setting);

        /// <summary>All rows, read now.</summary>
        public System.Collections.Generic.IEnumerator<TbSetting> GetEnumerator()
        {
            var settings = new System.Collections.Generic.List<TbSetting>();
            if (connection.ExistsTable("TB_SETTINGS"))
            {
                using (var command = new SqliteCommand("SELECT ITEMTHEMA, ITEMKEY, USER_ID, ITEMVALUE FROM TB_SETTINGS", connection.Database))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        settings.Add(new TbSetting(reader.GetString(0), reader.GetString(1), reader.IsDBNull(2) ? null : reader.GetString(2), reader.IsDBNull(3) ? null : reader.GetString(3)));
                    }
                }
            }
            return settings.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        private void CreateTable()
        {
            using (var command = new SqliteCommand("CREATE TABLE IF NOT EXISTS TB_SETTINGS (ITEMTHEMA TEXT, ITEMKEY TEXT, ITEMVALUE TEXT, USER_ID TEXT)", connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>A new empty setting row.</summary>
        internal TbSetting Add(string thema, string key, string dependency)
        {
            CreateTable();
            var setting = new TbSetting(thema, key, UserId(dependency, null), null);
            Execute("INSERT INTO TB_SETTINGS (ITEMTHEMA, ITEMKEY, ITEMVALUE, USER_ID) VALUES (@thema, @key, @value, @user)", setting);
            return setting;
        }

        private static string UserId(string dependency, string userName) =>
            dependency == Settings.Dependency.CurrentUser.ToString() || dependency == Settings.Dependency.User.ToString() ? userName ?? Environment.UserName : "ALL";

        private void Execute(string sql, TbSetting setting)
        {
            using (var command = new SqliteCommand(sql, connection.Database))
            {
                command.Parameters.AddWithValue("@thema", setting.Thema.ToUpperInvariant());
                command.Parameters.AddWithValue("@key", setting.Key);
                command.Parameters.AddWithValue("@value", (object)setting.Value ?? DBNull.Value);
                command.Parameters.AddWithValue("@user", setting.UserId);
                command.ExecuteNonQuery();
            }
        }
    }
}
