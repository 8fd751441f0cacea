// Stand-in for the Industry Model's relations of a document (TBConnection.Relations), found by the
// child table and column and the parent table and column.
namespace Autodesk.Map.IM.Data
{
    public class RelationCollection : System.Collections.Generic.IEnumerable<Relation>
    {
        private readonly TBConnection connection;

        internal RelationCollection(TBConnection connection)
        {
            this.connection = connection;
        }

        public Relation this[string childTable, string childColumn, string parentTable, string parentColumn] =>
            new Relation(connection.FeatureClasses[childTable] ?? throw new FeatureClassNotFoundException(childTable), childColumn,
                connection.FeatureClasses[parentTable] ?? throw new FeatureClassNotFoundException(parentTable), parentColumn);

        /// <summary>The document's relations: the foreign keys of its tables (child column referencing a parent column).</summary>
        public System.Collections.Generic.IEnumerator<Relation> GetEnumerator()
        {
            var relations = new System.Collections.Generic.List<Relation>();
            foreach (var child in connection.FeatureClasses)
            {
                using (var command = new Mono.Data.Sqlite.SqliteCommand($"PRAGMA foreign_key_list(\"{child.Name}\")", connection.Database))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var parent = connection.FeatureClasses[reader.GetString(2)];
                        if (parent != null)
                            relations.Add(new Relation(child, reader.GetString(3), parent, reader.IsDBNull(4) ? "FID" : reader.GetString(4)));
                    }
                }
            }
            return relations.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
