/*
 * Writes one export's data rows to a CSV file in the export directory. It writes the header row
 * first, then each data row in list order, and advances the progress counter once per data row.
 * The file name is the export entry's GetFileName result with ".csv" appended. The CSVWriter is
 * closed in a finally block, so it is closed whether writing completes or throws.
 */
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.Data.Export.Excel.DbTables;
using BELDERIX.IM.Data.Export.Excel.Export;
using BELDERIX.IM.Data.Export.Excel.Data;
using System;
using System.Linq;

namespace BELDERIX.IM.Data.Export.Excel.CSV
{
    class CSVController : IWriteController
    {
        public void Write(IProgressData statusDisplay, string exportDirectory, OiExcelExport exportEntry, ExportDataRows dataRows)
        {
            statusDisplay.ResetCounters();
            // The maximum is the number of data rows, so the counter reaches it after the last
            // row; the header row is not counted.
            statusDisplay.MaxFeatureCounter = dataRows.Rows.Count;
            try
            {
                var exportFile = GetFileSavePath(exportDirectory, exportEntry.GetFileName());
                var csvWriter = new CSVWriter(exportFile);
                try
                {
                    csvWriter.WriteRow(dataRows.Headers);
                    foreach (var rowItem in dataRows.Rows.Select((item, index) => new { Item = item, Index = index}))
                    {
                        statusDisplay.FeatureCounterSetStep();
                        csvWriter.WriteRow(rowItem.Item.Columns);
                    }
                }
                finally
                {
                    csvWriter.Close();
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Appends the extension and joins it to the directory, e.g. directory "C:\out" and name
        /// "Pipes" give "C:\out\Pipes.csv".
        /// </summary>
        private string GetFileSavePath(string path, string fileName)
        {
            var extension = ".csv";
            var csvName = fileName + extension;

            var filePath = System.IO.Path.Combine(path, csvName);
            return filePath;
        }
    }
}
