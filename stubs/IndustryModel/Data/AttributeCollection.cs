// Stand-in for the Industry Model's Autodesk.Map.IM.Data.AttributeCollection: the attributes of one
// feature, by column name (case-insensitive, as the database's column names are).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data
{
    public class AttributeCollection
    {
        private readonly Dictionary<string, Attribute> attributes = new Dictionary<string, Attribute>(StringComparer.OrdinalIgnoreCase);

        public AttributeCollection(IDictionary<string, object> values)
        {
            foreach (var value in values)
            {
                attributes[value.Key] = new Attribute(value.Key, value.Value);
            }
        }

        /// <summary>The attribute of that name; a name the feature class lacks is an error.</summary>
        public Attribute this[string name] =>
            attributes.TryGetValue(name, out var attribute) ? attribute : throw new ArgumentException($"The feature has no attribute {name}.", nameof(name));

        internal IEnumerable<string> Names => attributes.Values.Select(a => a.Name);
    }
}
