// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Attributes: the attributes of one feature,
// or the attribute definitions (columns) of a feature class, by column name (case-insensitive, as
// the database's column names are).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data
{
    public class Attributes : IEnumerable<Attribute>
    {
        private readonly List<Attribute> attributes = new List<Attribute>();

        public Attributes(IDictionary<string, object> values)
        {
            foreach (var value in values)
            {
                attributes.Add(new Attribute(value.Key, value.Value));
            }
        }

        internal Attributes(IEnumerable<Attribute> attributes)
        {
            this.attributes.AddRange(attributes);
        }

        /// <summary>The attribute of that name, or null when there is none.</summary>
        public Attribute this[string name] => attributes.FirstOrDefault(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase));

        public int Count => attributes.Count;

        /// <summary>The key column (the table's primary key, else FID or ID).</summary>
        public Attribute PrimaryKey => attributes.FirstOrDefault(a => a.IsPrimaryKey) ?? this["FID"] ?? this["ID"];

        public void Add(Attribute attribute) => attributes.Add(attribute);

        public bool Contains(string name) => this[name] != null;

        public bool TryGet(string name, out Attribute attribute)
        {
            attribute = this[name];
            return attribute != null;
        }

        /// <summary>The attribute of that name; a name that is missing is an error.</summary>
        public Attribute Get(string name) => this[name] ?? throw new ArgumentException($"There is no attribute {name}.", nameof(name));

        /// <summary>The geometry attribute: of a feature class, its geometry column (declared as a geometry
        /// type, else GEOM); of a feature, that attribute when it holds a geometry, else null.</summary>
        public Attribute Geometry
        {
            get
            {
                var geometry = attributes.FirstOrDefault(a => System.Text.RegularExpressions.Regex.IsMatch(a.DeclaredType, "^(POINT|LINE|POLYGON|GEOMETRY|MULTI)", System.Text.RegularExpressions.RegexOptions.IgnoreCase)) ?? this["GEOM"];
                return geometry != null && (geometry.DeclaredType.Length > 0 || Graphic.Geometry.FromWkt(geometry.ValueString) != null) ? geometry : null;
            }
        }

        /// <summary>Reads the columns again; a table's attributes are read from the database on each access, so there is nothing to load.</summary>
        public void Load()
        {
        }

        internal IEnumerable<string> Names => attributes.Select(a => a.Name);

        public IEnumerator<Attribute> GetEnumerator() => attributes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
