// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DAL.Queries.Query: selects attributes of the
// rows of feature classes (every combination of their rows) that fulfil the condition.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data.Provider;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.DAL.Queries
{
    public class Query
    {
        private Attribute[] selected = new Attribute[0];
        private FeatureClass[] classes = new FeatureClass[0];
        private Condition condition;

        public Query Select(params Attribute[] attributes)
        {
            selected = attributes;
            return this;
        }

        public Query From(params FeatureClass[] featureClasses)
        {
            classes = featureClasses;
            return this;
        }

        public Query Where(Condition where)
        {
            condition = where;
            return this;
        }

        public Query Select(params QField[] fields) => Select(fields.Select(f => f.Attribute).ToArray());

        public Query From(params QTable[] tables) => From(tables.Select(t => t.FeatureClass).ToArray());

        public IEnumerable<Record> Execute(Provider.Connection connection)
        {
            var tables = classes.Select(c => Rows(connection, c)).ToList();
            IEnumerable<Dictionary<string, object>[]> combinations = new[] { new Dictionary<string, object>[0] };
            foreach (var table in tables)
            {
                combinations = combinations.SelectMany(c => table.Select(row => c.Concat(new[] { row }).ToArray())).ToList();
            }
            foreach (var combination in combinations)
            {
                Func<Attribute, object> value = attribute =>
                {
                    var index = Array.FindIndex(classes, c => string.Equals(c.Name, attribute.FeatureClass?.Name, StringComparison.OrdinalIgnoreCase));
                    return index < 0 ? throw new ArgumentException($"The attribute {attribute.Name} is of no class of the query.")
                        : combination[index].TryGetValue(attribute.Name, out var v) ? v : null;
                };
                if (condition == null || condition.IsTrueFor(value))
                {
                    yield return new Record(selected.Select(value).ToList());
                }
            }
        }

        private static List<Dictionary<string, object>> Rows(Provider.Connection connection, FeatureClass featureClass)
        {
            var rows = new List<Dictionary<string, object>>();
            using (var command = new SqliteCommand($"SELECT * FROM \"{featureClass.Name}\"", connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    for (var i = 0; i < reader.FieldCount; i++)
                    {
                        // Geometry columns (declared POINT, LINE, ...) hold their WKT text.
                        row[reader.GetName(i)] = reader.IsDBNull(i) ? null : Enum.TryParse(reader.GetDataTypeName(i), true, out FeatureClassType _) ? reader.GetString(i) : reader.GetValue(i);
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }
    }
}
