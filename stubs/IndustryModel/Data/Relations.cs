// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Relations: all relations of a document, read
// from the foreign keys of its tables (a child column referencing a parent table's column, FID when
// none is named).
using System.Collections;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public class Relations : RelationCollection, IEnumerable<Relation>
    {
        internal Relations(TBConnection connection) : base(connection)
        {
            TBConnection = connection;
        }

        public TBConnection TBConnection { get; }

        /// <summary>Deletes the relation: the child table is made anew without the foreign key of its column, keeping its rows.</summary>
        public void Delete(Relation relation)
        {
            string sql;
            using (var command = new SqliteCommand("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @name COLLATE NOCASE", TBConnection.Database))
            {
                command.Parameters.AddWithValue("@name", relation.ChildTableName);
                sql = (string)command.ExecuteScalar();
            }
            var pattern = "(\\b" + System.Text.RegularExpressions.Regex.Escape(relation.ChildColumnName) + "\\b[^,()]*?)\\s+REFERENCES\\s+\"?" + System.Text.RegularExpressions.Regex.Escape(relation.ParentTableName) + "\"?\\s*(\\([^)]*\\))?";
            var withoutKey = System.Text.RegularExpressions.Regex.Replace(sql, pattern, "$1", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            var table = "\"" + relation.ChildTableName + "\"";
            foreach (var statement in new[]
            {
                $"ALTER TABLE {table} RENAME TO \"{relation.ChildTableName}_OLD\"",
                withoutKey,
                $"INSERT INTO {table} SELECT * FROM \"{relation.ChildTableName}_OLD\"",
                $"DROP TABLE \"{relation.ChildTableName}_OLD\"",
            })
            {
                using (var command = new SqliteCommand(statement, TBConnection.Database))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>The relations of the table: those where it is the child (child true) and those where it is the parent (parent true).</summary>
        public IEnumerable<Relation> this[string tableName, bool child, bool parent] =>
            System.Linq.Enumerable.Where(this, r => (child && string.Equals(r.ChildTableName, tableName, System.StringComparison.OrdinalIgnoreCase))
                || (parent && string.Equals(r.ParentTableName, tableName, System.StringComparison.OrdinalIgnoreCase)));

        /// <summary>Deletes the relation (as Delete).</summary>
        public void Remove(Relation relation) => Delete(relation);

        /// <summary>Forgets what was read: the stand-in reads the relations anew each time, so nothing is kept.</summary>
        public void Reset()
        {
        }

        public IEnumerator<Relation> GetEnumerator()
        {
            var relations = new List<Relation>();
            using (var command = new SqliteCommand("SELECT m.name, k.\"from\", k.\"table\", k.\"to\", k.on_delete FROM sqlite_master m, pragma_foreign_key_list(m.name) k WHERE m.type = 'table'", TBConnection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var child = TBConnection.FeatureClasses[reader.GetString(0)];
                    var parent = TBConnection.FeatureClasses[reader.GetString(2)];
                    if (child != null && parent != null)
                    {
                        var parentColumn = reader.IsDBNull(3) ? Feature.FidColumn : reader.GetString(3);
                        // A cascading delete makes the child depend on the parent.
                        var type = string.Equals(reader.GetValue(4) as string, "CASCADE", System.StringComparison.OrdinalIgnoreCase) ? "D" : "N";
                        relations.Add(new Relation(child, reader.GetString(1), parent, parentColumn) { RelationType = type });
                    }
                }
            }
            return relations.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
