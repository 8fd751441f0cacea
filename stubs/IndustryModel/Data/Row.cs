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

        /// <summary>The table the row belongs to.</summary>
        public DBTable Table { get; internal set; }
    }
}
