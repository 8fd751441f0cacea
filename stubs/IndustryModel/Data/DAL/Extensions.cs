// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DAL.Extensions: the data access layer's
// helpers on a connection: its schema, and IN conditions over many ids split into chunks.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data.Provider;

namespace Autodesk.Map.IM.Data.DAL
{
    public static class Extensions
    {
        /// <summary>The most ids one IN condition holds.</summary>
        private const int ChunkSize = 1000;

        /// <summary>As for the document's connection (the provider connection of a document).</summary>
        public static IEnumerable<KeyValuePair<string, IList<DataParameter>>> BuildMultipleInConditionsEnumerable(this Provider.Connection connection, IEnumerable<long> ids, Attribute keyAttribute) =>
            BuildMultipleInConditionsEnumerable((TBConnection)connection, ids, keyAttribute);

        public static Schema.ISchemaInfo GetSchemaInfo(this Provider.Connection connection) => new Schema.SchemaInfo((TBConnection)connection);

        public static IEnumerable<KeyValuePair<string, IList<DataParameter>>> BuildMultipleInConditionsEnumerable(this TBConnection connection, IEnumerable<long> ids, Attribute keyAttribute) =>
            BuildMultipleInConditionsEnumerable(connection, keyAttribute.Name, ids, keyAttribute);

        /// <summary>"column IN (:p0, :p1, ...)" with its parameters, for each chunk of the ids.</summary>
        public static IEnumerable<KeyValuePair<string, IList<DataParameter>>> BuildMultipleInConditionsEnumerable(this TBConnection connection, string columnName, IEnumerable<long> ids, Attribute keyAttribute)
        {
            var all = ids.ToList();
            for (var start = 0; start < all.Count; start += ChunkSize)
            {
                var chunk = all.Skip(start).Take(ChunkSize).ToList();
                IList<DataParameter> parameters = chunk.Select((id, i) => new DataParameter("p" + i, DbDataType.Int64, id, System.Data.ParameterDirection.Input)).ToList();
                yield return new KeyValuePair<string, IList<DataParameter>>($"{columnName} IN ({string.Join(", ", parameters.Select(p => ":" + p.Name))})", parameters);
            }
        }
    }
}
