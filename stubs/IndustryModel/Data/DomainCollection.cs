// Stand-in for the Industry Model's domains of a document (TBConnection.Domains): its tables with
// the columns ID and VALUE.
using System;
using System.Linq;

namespace Autodesk.Map.IM.Data
{
    public class DomainCollection : System.Collections.Generic.IEnumerable<Domain>
    {
        private readonly TBConnection connection;

        internal DomainCollection(TBConnection connection)
        {
            this.connection = connection;
        }

        public bool Contains(string name)
        {
            if (string.IsNullOrEmpty(name) || !connection.ExistsTable(name))
            {
                return false;
            }
            var columns = new FeatureClass(connection, name).Attributes.Select(a => a.Name).ToList();
            return columns.Contains("ID", StringComparer.OrdinalIgnoreCase) && columns.Contains("VALUE", StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>The domain of that name, or null.</summary>
        public Domain Get(string name) => Contains(name) ? new Domain(connection, name) : null;

        public Domain this[string name] => Get(name);

        /// <summary>Writes a new domain: its table with its entries.</summary>
        public void Insert(Domain domain) => domain.WriteEntries();

        /// <summary>Writes the domain's entries as the rows of its table.</summary>
        public void Update(Domain domain) => domain.WriteEntries();

        /// <summary>The domains: the tables with the columns ID and VALUE.</summary>
        public System.Collections.Generic.IEnumerator<Domain> GetEnumerator()
        {
            var names = new System.Collections.Generic.List<string>();
            using (var command = new Mono.Data.Sqlite.SqliteCommand("SELECT name FROM sqlite_master WHERE type = 'table' ORDER BY name", connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    names.Add(reader.GetString(0));
                }
            }
            return names.Where(Contains).Select(name => new Domain(connection, name)).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
