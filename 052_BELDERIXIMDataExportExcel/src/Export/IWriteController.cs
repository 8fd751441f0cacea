/*
 * Contract for writing one export entry's finished header and data rows into the export directory
 * while reporting progress.
 */
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.Data.Export.Excel.Data;
using BELDERIX.IM.Data.Export.Excel.DbTables;

namespace BELDERIX.IM.Data.Export.Excel.Export
{
    internal interface IWriteController
    {
        void Write(IProgressData statusDisplay, string exportDirectory, OiExcelExport exportEntry, ExportDataRows dataRows);
    }
}
