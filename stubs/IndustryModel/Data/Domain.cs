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

        public string Name { get; }

        /// <summary>The domain's id in TB_DICTIONARY (F_CLASS_ID), 0 when it has none.</summary>
        public long ID => new FeatureClass(connection, Name).ID;

        public string Caption => Name;

        /// <summary>The entries, read from the table.</summary>
        public DomainEntryList Entries
        {
            get
            {
                var hasShortValue = new FeatureClass(connection, Name).Attributes.Contains("SHORT_VALUE");
                var entries = new DomainEntryList();
                using (var command = new SqliteCommand($"SELECT ID, VALUE{(hasShortValue ? ", SHORT_VALUE" : string.Empty)} FROM {FeatureClass.Quote(Name)} ORDER BY ID", connection.Database))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        entries.Add(new DomainEntry(this, reader.GetInt64(0), reader.IsDBNull(1) ? null : reader.GetValue(1).ToString(), hasShortValue && !reader.IsDBNull(2) ? reader.GetString(2) : null));
                    }
                }
                return entries;
            }
        }

        /// <summary>Writes the entry's value and short value to its row (the table gets a SHORT_VALUE column when it has none).</summary>
        internal void Update(DomainEntry entry)
        {
            if (!new FeatureClass(connection, Name).Attributes.Contains("SHORT_VALUE"))
            {
                using (var alter = new SqliteCommand($"ALTER TABLE {FeatureClass.Quote(Name)} ADD COLUMN SHORT_VALUE TEXT", connection.Database))
                {
                    alter.ExecuteNonQuery();
                }
            }
            using (var command = new SqliteCommand($"UPDATE {FeatureClass.Quote(Name)} SET VALUE = @text, SHORT_VALUE = @value WHERE ID = @id", connection.Database))
            {
                command.Parameters.AddWithValue("@text", entry.Value);
                command.Parameters.AddWithValue("@value", entry.ShortValue);
                command.Parameters.AddWithValue("@id", entry.ID);
                command.ExecuteNonQuery();
            }
        }
    }
}
