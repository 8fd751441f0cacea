// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Attribute: one attribute value of a
// feature; null is kept as a database NULL.
using System;
using System.Globalization;

namespace Autodesk.Map.IM.Data
{
    public class Attribute
    {
        private object value;

        public Attribute(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value
        {
            get => value;
            set => this.value = value ?? DBNull.Value;
        }

        public bool IsDBNull => value is DBNull;

        public long ValueLong => IsDBNull ? 0 : Convert.ToInt64(value, CultureInfo.InvariantCulture);

        public double ValueDouble => IsDBNull ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);

        public string ValueString => IsDBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);

        public DateTime ValueDateTime => IsDBNull ? DateTime.MinValue : value is string text ? DateTime.Parse(text, CultureInfo.InvariantCulture) : Convert.ToDateTime(value, CultureInfo.InvariantCulture);
    }
}
