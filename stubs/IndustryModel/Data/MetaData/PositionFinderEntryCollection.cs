// Stand-in for the Industry Model's position finder of a document (TBConnection.PositionFinder): its
// entries are the rows of the TB_POSITION_FINDER table (ID and a text column per entry property).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.MetaData
{
    public class PositionFinderEntryCollection
    {
        private static readonly PropertyInfo[] Values = typeof(PositionFinderEntry).GetProperties()
            .Where(p => p.CanWrite && p.GetSetMethod() != null && p.Name != nameof(PositionFinderEntry.ID)).ToArray();

        private readonly TBConnection connection;

        internal PositionFinderEntryCollection(TBConnection connection)
        {
            this.connection = connection;
        }

        public bool Contains(long id) => this[id] != null;

        public bool Contains(PositionFinderEntry entry) => Contains(entry.ID);

        /// <summary>The entry with that id, or null.</summary>
        public PositionFinderEntry this[long id]
        {
            get
            {
                if (!connection.ExistsTable("TB_POSITION_FINDER"))
                {
                    return null;
                }
                using (var command = new SqliteCommand("SELECT * FROM TB_POSITION_FINDER WHERE ID = @id", connection.Database))
                {
                    command.Parameters.AddWithValue("@id", id);
                    using (var reader = command.ExecuteReader())
                    {
                        if (!reader.Read())
                        {
                            return null;
                        }
                        var entry = new PositionFinderEntry { Connection = connection, ID = id };
                        foreach (var property in Values)
                        {
                            var value = reader[property.Name];
                            if (!(value is DBNull))
                            {
                                property.SetValue(entry, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, (string)value)
                                    : Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
                            }
                        }
                        return entry;
                    }
                }
            }
        }

        public void Add(PositionFinderEntry entry)
        {
            entry.Connection = connection;
            Write(entry);
        }

        internal void Write(PositionFinderEntry entry)
        {
            Execute($"CREATE TABLE IF NOT EXISTS TB_POSITION_FINDER (ID INTEGER PRIMARY KEY, {string.Join(", ", Values.Select(p => p.Name + " TEXT"))})");
            using (var command = new SqliteCommand($"INSERT OR REPLACE INTO TB_POSITION_FINDER (ID, {string.Join(", ", Values.Select(p => p.Name))}) VALUES (@ID, {string.Join(", ", Values.Select(p => "@" + p.Name))})", connection.Database))
            {
                command.Parameters.AddWithValue("@ID", entry.ID);
                foreach (var property in Values)
                {
                    var value = property.GetValue(entry);
                    command.Parameters.AddWithValue("@" + property.Name, value == null ? (object)DBNull.Value : Convert.ToString(value, CultureInfo.InvariantCulture));
                }
                command.ExecuteNonQuery();
            }
        }

        private void Execute(string sql)
        {
            using (var command = new SqliteCommand(sql, connection.Database))
            {
                command.ExecuteNonQuery();
            }
        }
    }
}
