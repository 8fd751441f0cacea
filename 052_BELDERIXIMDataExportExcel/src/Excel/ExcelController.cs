/*
 * Writes one export's rows to an .xlsx workbook through ExcelWriter. The header goes to sheet row
 * 1 and the data row at list index i goes to sheet row i + 2. The file name is GetFileName with
 * ".xlsx" appended, and the sheet is named by GetWorksheetName. The progress counter advances once
 * per data row. The writer is saved after the last row and closed in a finally block, so Excel is
 * shut down even when writing fails.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.Data.Export.Excel.Export;
using BELDERIX.IM.Data.Export.Excel.DbTables;
using BELDERIX.IM.Data.Export.Excel.Data;

namespace BELDERIX.IM.Data.Export.Excel.Excel
{
    class ExcelController : IWriteController
    {
        public void Write(IProgressData statusDisplay, string exportDirectory, OiExcelExport exportEntry, ExportDataRows dataRows)
        {
            statusDisplay.ResetCounters();
            statusDisplay.MaxFeatureCounter = dataRows.Rows.Count;
            try
            {
                var exportFile = GetFileSavePath(exportDirectory, exportEntry.GetFileName());
                var excelWriter = new ExcelWriter(exportFile, exportEntry.GetWorksheetName());
                try
                {
                    excelWriter.WriteRow(1, dataRows.Headers);

                    foreach (var rowItem in dataRows.Rows.Select((item, index) => new { Item = item, Index = index }))
                    {
                        statusDisplay.FeatureCounterSetStep();
                        // Excel rows start at 1 and row 1 holds the headers, so list index 0 goes
                        // to row 2 and index 5 goes to row 7.
                        excelWriter.WriteRow(rowItem.Index + 2, rowItem.Item.Columns);
                    }
                    // Saving is reached only if every row was written; if a write throws, Close
                    // still runs but nothing is saved.
                    excelWriter.Save();
                }
                finally
                {
                    excelWriter.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Joins the directory with the name plus ".xlsx", e.g. "C:\out" and "Pipes" give
        /// "C:\out\Pipes.xlsx".
        /// </summary>
        private string GetFileSavePath(string path, string fileName)
        {
            var extension = ".xlsx";
            var xlsxName = fileName + extension;

            var filePath = System.IO.Path.Combine(path, xlsxName);
            return filePath;
        }
    }
}
