// Stand-in for a table or view of a document's schema (ISchemaInfo.GetTable): its name, whether it is a
// view and, for a view, its SELECT statement; each row it reads gives the chosen columns converted to the
// chosen types (geometries from their WKT text; null for NULL).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.Map.IM.Data.Provider;

namespace Autodesk.Map.IM.Data.DAL.Schema
{
    internal class SchemaTable : ITable
    {
        private readonly TBConnection connection;

        internal SchemaTable(TBConnection connection, string name, bool isView, string sql)
        {
            this.connection = connection;
            Name = name;
            IsView = isView;
            // sqlite_master keeps "CREATE VIEW name AS select ..."; the definition is the SELECT.
            ViewDefinition = isView && sql != null ? Regex.Replace(sql, @"^\s*CREATE\s+VIEW\s+.+?\s+AS\s+", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline) : null;
        }

        public string Name { get; }

        public bool IsView { get; }

        public string ViewDefinition { get; }

        /// <summary>Drops the table or view (SQLite has no cascade: the flag changes nothing).</summary>
        public void Drop(bool cascade)
        {
            new SchemaInfo(connection).Execute($"DROP {(IsView ? "VIEW" : "TABLE")} {FeatureClass.Quote(Name)}");
            connection.FeatureClasses.Clear();
        }

        public IAttribute GetAttribute(string attributeName)
        {
            var column = connection.FeatureClasses[Name]?.Attributes[attributeName] ?? new DBTable(connection, Name).Attributes[attributeName];
            return column == null ? null : new SchemaAttribute(column.Name);
        }

        public IEnumerable<object[]> Select(KeyValuePair<IAttribute, Type>[] fields, string whereClause, ICollection<DataParameter> parameters) =>
            Select(fields, whereClause, parameters, CommandRewriter.OptimizationLevel.None);

        public IEnumerable<object[]> Select(KeyValuePair<IAttribute, Type>[] fields, string whereClause, ICollection<DataParameter> parameters, CommandRewriter.OptimizationLevel optimizationLevel)
        {
            var sql = $"SELECT {string.Join(", ", fields.Select(f => "\"" + f.Key.Name + "\""))} FROM \"{Name}\"" + (string.IsNullOrWhiteSpace(whereClause) ? string.Empty : " WHERE " + whereClause);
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
            if (value is Graphic.DatabaseValues stored)
                return stored.BuildGeometry();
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
