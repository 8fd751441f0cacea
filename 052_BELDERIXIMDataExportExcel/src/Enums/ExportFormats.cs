/*
 * Output file formats; the export controller has no writer for NotSupported.
 */
namespace BELDERIX.IM.Data.Export.Excel.Enums
{
    public enum ExportFormats
    {
        XLSX,
        CSV,
        NotSupported
    }
}
