/*
 * Turns a schema table into an empty DataTable holding its columns in ordinal order. The schema
 * table has one row per column, with ColumnName, ColumnOrdinal, DataType, IsUnique, AllowDBNull
 * and IsAutoIncrement fields.
 */
using System;
using System.Data;
using System.Linq;

namespace BELDERIX.IM.CH.Interlis2.Function
{
    public sealed class DataTableSchemaConverter
    {
        public DataTable ToDataTableColumns(DataTable dataTable)
        {
            var result = new DataTable();

            // Create a data table where there's one row for each column.
            foreach (var row in dataTable.Rows.OfType<DataRow>().OrderBy(order => order["ColumnOrdinal"]))
            {
                // The casts require non-null values in these fields, and a duplicate column name
                // makes Columns.Add throw.
                var columnName = new DataColumn((string)row["ColumnName"])
                    {
                        DataType = (Type)row["DataType"],
                        Unique = (bool)row["IsUnique"],
                        AllowDBNull = (bool)row["AllowDBNull"],
                        AutoIncrement = (bool)row["IsAutoIncrement"]
                    };

                result.Columns.Add(columnName);
            }
            return result;
        }
    }
}
