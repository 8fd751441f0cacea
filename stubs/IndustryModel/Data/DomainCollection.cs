// Stand-in for the Industry Model's domains of a document (TBConnection.Domains): its tables with
// the columns ID and VALUE.
using System;
using System.Linq;

namespace Autodesk.Map.IM.Data
{
    public class DomainCollection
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
    }
}
