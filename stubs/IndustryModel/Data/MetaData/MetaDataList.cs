// Stand-in for the Industry Model's Autodesk.Map.IM.Data.MetaData.MetaDataList: the rows of a meta
// data table as entries, read once (until Reset), with the indexes its entry class's [Field]
// attributes ask for; adding, updating and removing entries writes their rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.MetaData
{
    public abstract class MetaDataList<T> : IEnumerable<T>, IMetaDataOwner where T : MetaDataEntry
    {
        private readonly Func<T> create;
        private readonly List<FieldAttribute> fields = typeof(T).GetCustomAttributes(typeof(FieldAttribute), false).Cast<FieldAttribute>().ToList();
        private List<T> entries;

        protected MetaDataList(Func<T> create)
        {
            this.create = create;
        }

        protected abstract Table Table { get; }

        private List<T> Entries
        {
            get
            {
                if (entries == null)
                {
                    entries = new List<T>();
                    using (var command = new SqliteCommand($"SELECT * FROM {FeatureClass.Quote(Table.TableName)}", Table.TableConnection.Database))
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var entry = create();
                            foreach (var column in fields)
                            {
                                var value = reader[column.Name];
                                entry.Values[column.Name] = value is DBNull ? null : FromDb(value, column.Type);
                            }
                            entry.Owner = this;
                            entries.Add(entry);
                        }
                    }
                }
                return entries;
            }
        }

        private static object FromDb(object value, Type type)
        {
            if (type == typeof(bool))
            {
                return value is string text ? text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase) : Convert.ToInt64(value) != 0;
            }
            if (type == typeof(DateTime))
            {
                return value is DateTime date ? date : DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private static object ToDb(object value)
        {
            switch (value)
            {
                case null: return DBNull.Value;
                case bool flag: return flag ? 1 : 0;
                case DateTime date: return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                default: return value;
            }
        }

        public int Count => Entries.Count;

        public T this[int index] => Entries[index];

        protected T GetItemByIndex(int index) => Entries[index];

        /// <summary>Forgets the entries read; the next access reads the table again.</summary>
        public void Reset() => entries = null;

        private object Key(FieldAttribute field, object value)
        {
            if (value != null && field.Type != typeof(string) && value.GetType() != field.Type)
            {
                value = Convert.ChangeType(value, field.Type, CultureInfo.InvariantCulture);
            }
            return field.IndexNormalizer == null ? value : ((INormalizer)Activator.CreateInstance(field.IndexNormalizer, true)).Normalize(value);
        }

        private List<T> Find(string fieldName, object value)
        {
            var field = fields.First(f => string.Equals(f.Name, fieldName, StringComparison.OrdinalIgnoreCase));
            var key = Key(field, value);
            return Entries.Where(e => Equals(Key(field, e[field.Name]), key)).ToList();
        }

        protected bool TryGetWithIndex(string fieldName, object value, out T entry)
        {
            entry = Find(fieldName, value).FirstOrDefault();
            return entry != null;
        }

        protected bool TryGetWithIndex(string fieldName, object value, out ICollection<T> found)
        {
            var list = Find(fieldName, value);
            found = list.Count > 0 ? list : null;
            return found != null;
        }

        /// <summary>The read-only unique field (the ID) that keys the rows.</summary>
        private FieldAttribute KeyField => fields.First(f => f.IsReadOnly && f.IndexIsUnique);

        /// <summary>Writes the entry as a new row; an unset ID takes the next past the highest.</summary>
        public void Add(T entry)
        {
            var database = Table.TableConnection.Database;
            var keyField = KeyField;
            if (entry[keyField.Name] == null)
            {
                using (var command = new SqliteCommand($"SELECT IFNULL(MAX({FeatureClass.Quote(keyField.Name)}), 0) + 1 FROM {FeatureClass.Quote(Table.TableName)}", database))
                {
                    entry.Values[keyField.Name] = Convert.ChangeType(command.ExecuteScalar(), keyField.Type, CultureInfo.InvariantCulture);
                }
            }
            var names = fields.Where(f => entry[f.Name] != null).Select(f => f.Name).ToList();
            using (var command = new SqliteCommand($"INSERT INTO {FeatureClass.Quote(Table.TableName)} ({string.Join(", ", names.Select(FeatureClass.Quote))}) VALUES ({string.Join(", ", names.Select((n, i) => "@p" + i))})", database))
            {
                for (var i = 0; i < names.Count; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, ToDb(entry[names[i]]));
                }
                command.ExecuteNonQuery();
            }
            entry.Owner = this;
            Entries.Add(entry);
        }

        /// <summary>Deletes the entry's row.</summary>
        public void Remove(T entry)
        {
            var keyField = KeyField;
            using (var command = new SqliteCommand($"DELETE FROM {FeatureClass.Quote(Table.TableName)} WHERE {FeatureClass.Quote(keyField.Name)} = @key", Table.TableConnection.Database))
            {
                command.Parameters.AddWithValue("@key", ToDb(entry[keyField.Name]));
                command.ExecuteNonQuery();
            }
            Entries.Remove(entry);
        }

        /// <summary>Deletes every row of the table.</summary>
        public void Clear()
        {
            using (var command = new SqliteCommand($"DELETE FROM {FeatureClass.Quote(Table.TableName)}", Table.TableConnection.Database))
            {
                command.ExecuteNonQuery();
            }
            Entries.Clear();
        }

        void IMetaDataOwner.UpdateEntry(MetaDataEntry entry)
        {
            var keyField = KeyField;
            var names = fields.Where(f => !f.IsReadOnly).Select(f => f.Name).ToList();
            using (var command = new SqliteCommand($"UPDATE {FeatureClass.Quote(Table.TableName)} SET {string.Join(", ", names.Select((n, i) => FeatureClass.Quote(n) + " = @p" + i))} WHERE {FeatureClass.Quote(keyField.Name)} = @key", Table.TableConnection.Database))
            {
                for (var i = 0; i < names.Count; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, ToDb(entry[names[i]]));
                }
                command.Parameters.AddWithValue("@key", ToDb(entry[keyField.Name]));
                command.ExecuteNonQuery();
            }
        }

        public IEnumerator<T> GetEnumerator() => Entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
