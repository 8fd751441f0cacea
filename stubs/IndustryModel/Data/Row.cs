// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Row: one row of a table with its attribute
// values.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data
{
    public class Row
    {
        public Row(IDictionary<string, object> values)
        {
            Attributes = new Attributes(values);
        }

        public Attributes Attributes { get; }

        /// <summary>The geometry of the GEOM column (WKT text), or null.</summary>
        public Graphic.Geometry Geometry
        {
            get => Graphic.Geometry.FromWkt(Attributes["GEOM"]?.ValueString);
            set => Attributes.Get("GEOM").Value = value?.ToWkt();
        }

        /// <summary>The table the row belongs to; null for a feature.</summary>
        public DBTable Table { get; internal set; }

        public bool TrySetAttributeValue<T>(string fieldName, T fieldValue) => TrySetAttributeValue(fieldName, (object)fieldValue);

        /// <summary>Sets the attribute's value when the row has the attribute (null sets NULL); false when it has not.</summary>
        /// <summary>Sets the attribute of that name, when there is one.</summary>
        public bool TrySetAttributeValue(string attributeName, object value)
        {
            var attribute = attributeName == null ? null : Attributes[attributeName];
            if (attribute == null)
            {
                return false;
            }
            attribute.Value = value;
            return true;
        }

        public bool TrySetAttributeValue<T>(string attributeName, T? value) where T : struct
        {
            var attribute = attributeName == null ? null : Attributes[attributeName];
            if (attribute == null)
            {
                return false;
            }
            attribute.Value = value;
            return true;
        }

    }
}
