// Stand-in for a table of the document's SQLite database as the data access layer reads it: each row
// gives the chosen columns converted to the chosen types (geometries from their WKT text; null for NULL).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Graphic;

namespace Autodesk.Map.IM.Data.DAL.Schema
{
    internal class SchemaTable : ITable
    {
        private readonly TBConnection connection;
        private readonly string name;

        internal SchemaTable(TBConnection connection, string name)
        {
            this.connection = connection;
            this.name = name;
        }

        public IAttribute GetAttribute(string attributeName)
        {
            var column = connection.FeatureClasses[name]?.Attributes[attributeName] ?? new DBTable(connection, name).Attributes[attributeName];
            return column == null ? null : new SchemaAttribute(column.Name);
        }

        public IEnumerable<object[]> Select(KeyValuePair<IAttribute, Type>[] fields, string whereClause, ICollection<DataParameter> parameters) =>
            Select(fields, whereClause, parameters, CommandRewriter.OptimizationLevel.None);

        public IEnumerable<object[]> Select(KeyValuePair<IAttribute, Type>[] fields, string whereClause, ICollection<DataParameter> parameters, CommandRewriter.OptimizationLevel optimizationLevel)
        {
            var sql = $"SELECT {string.Join(", ", fields.Select(f => "\"" + f.Key.Name + "\""))} FROM \"{name}\"" + (string.IsNullOrWhiteSpace(whereClause) ? string.Empty : " WHERE " + whereClause);
            using (var command = new Command(sql, connection))
            {
                command.Parameters.AddRange(parameters);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return fields.Select((f, i) => reader.IsDBNull(i) ? null : Convert(reader.GetValue(i), f.Value)).ToArray();
                    }
                }
            }
        }

        private static object Convert(object value, Type type)
        {
            if (typeof(Graphic.Geometry).IsAssignableFrom(type))
                return Graphic.Geometry.FromWkt(System.Convert.ToString(value, CultureInfo.InvariantCulture));
            var target = Nullable.GetUnderlyingType(type) ?? type;
            return System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        private class SchemaAttribute : IAttribute
        {
            internal SchemaAttribute(string name)
            {
                Name = name;
            }

            public string Name { get; }
        }
    }
}
