using Microsoft.Office.Interop.Excel;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.DORVIVIO.BOXtools.DataExporter
{
    /// <summary>
    /// The writing half of <see cref="ExcelWriteHelper"/>: general information on the template's
    /// first sheet, tables of name/value pairs on the sheet of that name.
    /// </summary>
    internal partial class ExcelWriteHelper
    {
        /// <summary>
        /// Writes the general information as label/value rows from the top left cell of the first
        /// sheet.
        /// </summary>
        internal void WriteInfoTable(DataExportGeneralInfos generalInfos)
        {
            var rows = generalInfos.GetInfosForHTML().Select(row => row.ToArray())
                .Select(row => new KeyValuePair<string, string>(row[0], row[1])).ToList();
            WriteTable2((Worksheet)sheets[1], 1, 1, rows);
        }

        /// <summary>
        /// Writes one row per pair (name, value) into the sheet of that name, from the given
        /// column and row on.
        /// </summary>
        internal void WriteTable2(string sheetName, int startColumn, int startRow, List<KeyValuePair<string, string>> rowSet)
        {
            WriteTable2((Worksheet)sheets[sheetName], startColumn, startRow, rowSet);
        }

        private static void WriteTable2(Worksheet sheet, int startColumn, int startRow, List<KeyValuePair<string, string>> rowSet)
        {
            int row = startRow;
            foreach (var pair in rowSet)
            {
                sheet.Cells[row, startColumn] = pair.Key;
                sheet.Cells[row, startColumn + 1] = pair.Value;
                row++;
            }
        }
    }
}
