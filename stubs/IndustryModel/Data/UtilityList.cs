// Stand-in for the Industry Model's utilities of a document (TBConnection.Utilities), by place or by name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data
{
    public class UtilityList : List<Utility>
    {
        /// <summary>Removes the utility from the document (its TB_UTILITY row).</summary>
        public void Delete(Utility utility)
        {
            var connection = (utility.LineFeatureClass ?? utility.PointFeatureClass)?.Connection;
            using (var command = new Mono.Data.Sqlite.SqliteCommand("DELETE FROM TB_UTILITY WHERE NAME = @name", connection?.Database))
            {
                command.Parameters.AddWithValue("@name", utility.Name);
                command.ExecuteNonQuery();
            }
            Remove(utility);
        }

        /// <summary>The utility of that name, or null.</summary>
        public Utility this[string name] => this.FirstOrDefault(u => string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase));
    }
}
