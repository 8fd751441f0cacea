/*
 * Holds one exported row as an ordered list of cell strings. AddColumn appends to the end, so the
 * order of calls sets the column order.
 */
using System.Collections.Generic;

namespace BELDERIX.IM.Data.Export.Excel.Data
{
    public class ExportDataRow
    {
        List<string> columns = new List<string>();
        public List<string> Columns
        {
            get { return columns; }
        } 

        /// <summary>
        /// Adds the column.
        /// </summary>
        /// <param name="value">The value.</param>
        public void AddColumn(string value)
        {
            columns.Add(value);
        }
    }
}
