// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DAL.Queries.Record: one row a Query gives,
// its values in the order of the selected attributes.
using System;
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data.DAL.Queries
{
    public class Record
    {
        private readonly IList<object> values;

        internal Record(IList<object> values)
        {
            this.values = values;
        }

        public long? GetInt64(int index) => values[index] == null || values[index] is DBNull ? (long?)null : Convert.ToInt64(values[index]);
    }
}
