/*
 * Wraps one row of EL_ECS_DISPLAY so that its columns read and write as typed properties through
 * the column names in ElEcsDisplayFields. It also holds a shared query for the highest ID of a
 * table, which ElEcsDisplayDef reuses for its own table.
 */
using System;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Electric.ExternalCrossSection.DbTables
{
    /// <summary>
    /// A row of EL_ECS_DISPLAY: one display definition (its name) of external cross sections.
    /// </summary>
    internal sealed class ElEcsDisplay
    {
        internal const string TableName = "EL_ECS_DISPLAY";

        private readonly Row row;

        internal ElEcsDisplay(Row row)
        {
            // A null row throws at once, so every property can use row.Attributes without a check.
            this.row = row ?? throw new ArgumentNullException(nameof(row));
        }

        internal long Id
        {
            get => row.Attributes[ElEcsDisplayFields.Id].ValueLong;
            set => row.Attributes[ElEcsDisplayFields.Id].Value = value;
        }

        internal string Name
        {
            get => row.Attributes[ElEcsDisplayFields.Name].ValueString;
            set => row.Attributes[ElEcsDisplayFields.Name].Value = value;
        }

        internal string UserCreated
        {
            get => row.Attributes[ElEcsDisplayFields.UserCreated].ValueString;
            set => row.Attributes[ElEcsDisplayFields.UserCreated].Value = value;
        }

        internal DateTime DateCreated
        {
            get => row.Attributes[ElEcsDisplayFields.DateCreated].ValueDateTime;
            set => row.Attributes[ElEcsDisplayFields.DateCreated].Value = value;
        }

        /// <summary>
        /// The highest ID of the table (0 when it is empty).
        /// </summary>
        internal static long GetMaxId(TBConnection connection) => MaxId(connection, TableName);

        internal static long MaxId(TBConnection connection, string tableName)
        {
            using (var command = connection.CreateCommand())
            {
                // MAX(ID) yields a single value, which is NULL when the table has no rows.
                command.CommandText = $"SELECT MAX(ID) FROM {tableName}";
                var max = command.ExecuteScalar();
                // A null result or DBNull (empty table) gives 0, so max + 1 starts at 1. Any other
                // value is converted to long, e.g. a decimal 12 becomes 12.
                return max == null || max is DBNull ? 0 : Convert.ToInt64(max);
            }
        }
    }
}
