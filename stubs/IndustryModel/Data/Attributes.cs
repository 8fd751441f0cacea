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

        public void Add(Attribute attribute) => attributes.Add(attribute);

        /// <summary>Removes the attribute; an attribute definition of a feature class takes its column out of the table.</summary>
        public void Remove(Attribute attribute)
        {
            attributes.Remove(attribute);
            if (attribute.FeatureClass != null)
            {
                using (var command = new Mono.Data.Sqlite.SqliteCommand($"ALTER TABLE \"{attribute.FeatureClass.Name}\" DROP COLUMN \"{attribute.Name}\"", attribute.FeatureClass.Connection.Database))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        public bool Contains(string name) => this[name] != null;

        /// <summary>The position of the attribute of that name, or -1.</summary>
        public int IndexOf(string name) => attributes.FindIndex(a => string.Equals(a.Name, name, System.StringComparison.OrdinalIgnoreCase));

        public bool TryGet(string name, out Attribute attribute)
        {
            attribute = this[name];
            return attribute != null;
        }

        /// <summary>The attribute of that name; a name that is missing is an error.</summary>
        public Attribute Get(string name) => this[name] ?? throw new ArgumentException($"There is no attribute {name}.", nameof(name));

        /// <summary>The key attribute (FID).</summary>
        public Attribute PrimaryKey => this[Feature.FidColumn];

        /// <summary>The geometry of the GEOM attribute (WKT text), or null; of a class's definitions, its GEOM column (for queries).</summary>
        public Graphic.Geometry Geometry => this["GEOM"]?.FeatureClass != null ? new DAL.Queries.GeometryColumn(this["GEOM"]) : Graphic.Geometry.FromWkt(this["GEOM"]?.ValueString);

        /// <summary>Reads the columns again; a table's attributes are read from the database on each access, so there is nothing to load.</summary>
        public void Load()
        {
        }

        internal IEnumerable<string> Names => attributes.Select(a => a.Name);

        public IEnumerator<Attribute> GetEnumerator() => attributes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
