// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Domain: a domain (list of values), kept as a
// table with the columns ID and VALUE (and SHORT_VALUE for the short values).
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public class Domain
    {
        private readonly TBConnection connection;

        internal Domain(TBConnection connection, string name)
        {
            this.connection = connection;
            Name = name;
        }

        /// <summary>A new domain; it reaches the database with DomainCollection.Insert.</summary>
        public Domain(TBConnection connection, string name, string caption)
            : this(connection, name)
        {
        }

        public string Name { get; }

        /// <summary>The domain's id in TB_DICTIONARY (F_CLASS_ID), 0 when it has none.</summary>
        public long ID => new FeatureClass(connection, Name).ID;

        public string Caption
        {
            get => caption ?? Name;
            set => caption = value;
        }

        private string caption;

        /// <summary>Keeps the caption; the stand-in's domain tables have no caption column, so it lives with the object.</summary>
        public void Update()
        {
        }

        private DomainEntryList entries;

        /// <summary>The entries, read from the table when first asked for; changes to the list reach the table with DomainCollection.Update.</summary>
        public DomainEntryList Entries => entries ?? (entries = ReadEntries());

        private DomainEntryList ReadEntries()
        {
            {
                if (!connection.ExistsTable(Name))
                {
                    return new DomainEntryList();
                }
                var hasShortValue = new FeatureClass(connection, Name).Attributes.Contains("SHORT_VALUE");
                // A COMMENTARY column, where the table has one, gives the entries' commentaries.
                var hasCommentary = new FeatureClass(connection, Name).Attributes.Contains("COMMENTARY");
                // An ACTIVE column, where the table has one, gives the entries' active flags (0 = inactive).
                var hasActive = new FeatureClass(connection, Name).Attributes.Contains("ACTIVE");
                var entries = new DomainEntryList();
                using (var command = new SqliteCommand($"SELECT ID, VALUE, {(hasShortValue ? "SHORT_VALUE" : "NULL")}, {(hasCommentary ? "COMMENTARY" : "NULL")}, {(hasActive ? "ACTIVE" : "NULL")} FROM {FeatureClass.Quote(Name)} ORDER BY ID", connection.Database))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        entries.Add(new DomainEntry(this, reader.GetInt64(0), reader.IsDBNull(1) ? null : reader.GetValue(1).ToString(), reader.IsDBNull(2) ? null : reader.GetString(2))
                        {
                            Commentary = reader.IsDBNull(3) ? null : reader.GetString(3),
                            Active = reader.IsDBNull(4) || System.Convert.ToInt64(reader.GetValue(4)) != 0,
                        });
                    }
                }
                return entries;
            }
        }

        /// <summary>Writes the entries of the list as the rows of the domain table (made when missing).</summary>
        internal void WriteEntries()
        {
            using (var create = new SqliteCommand($"CREATE TABLE IF NOT EXISTS {FeatureClass.Quote(Name)} (ID INTEGER PRIMARY KEY, VALUE TEXT, SHORT_VALUE TEXT)", connection.Database))
            {
                create.ExecuteNonQuery();
            }
            var hasShortValue = new FeatureClass(connection, Name).Attributes.Contains("SHORT_VALUE");
            using (var delete = new SqliteCommand($"DELETE FROM {FeatureClass.Quote(Name)}", connection.Database))
            {
                delete.ExecuteNonQuery();
            }
            foreach (var entry in Entries)
            {
                using (var insert = new SqliteCommand($"INSERT INTO {FeatureClass.Quote(Name)} (ID, VALUE{(hasShortValue ? ", SHORT_VALUE" : string.Empty)}) VALUES (@id, @value{(hasShortValue ? ", @short" : string.Empty)})", connection.Database))
                {
                    insert.Parameters.AddWithValue("@id", entry.ID);
                    insert.Parameters.AddWithValue("@value", (object)entry.Value ?? System.DBNull.Value);
                    insert.Parameters.AddWithValue("@short", (object)entry.ShortValue ?? System.DBNull.Value);
                    insert.ExecuteNonQuery();
                }
            }
        }

        /// <summary>Writes the entry's value, short value and active flag to its row (the table gets a SHORT_VALUE and an ACTIVE column when it has none).</summary>
        internal void Update(DomainEntry entry)
        {
            if (!new FeatureClass(connection, Name).Attributes.Contains("ACTIVE"))
            {
                using (var alter = new SqliteCommand($"ALTER TABLE {FeatureClass.Quote(Name)} ADD COLUMN ACTIVE INTEGER DEFAULT 1", connection.Database))
                {
                    alter.ExecuteNonQuery();
                }
            }
            if (!new FeatureClass(connection, Name).Attributes.Contains("SHORT_VALUE"))
            {
                using (var alter = new SqliteCommand($"ALTER TABLE {FeatureClass.Quote(Name)} ADD COLUMN SHORT_VALUE TEXT", connection.Database))
                {
                    alter.ExecuteNonQuery();
                }
            }
            using (var command = new SqliteCommand($"UPDATE {FeatureClass.Quote(Name)} SET VALUE = @text, SHORT_VALUE = @value, ACTIVE = @active WHERE ID = @id", connection.Database))
            {
                command.Parameters.AddWithValue("@active", entry.Active ? 1 : 0);
                command.Parameters.AddWithValue("@text", entry.Value);
                command.Parameters.AddWithValue("@value", entry.ShortValue);
                command.Parameters.AddWithValue("@id", entry.ID);
                command.ExecuteNonQuery();
            }
        }
    }
}
