// Stand-in for Excel's Microsoft.Office.Interop.Excel._Workbook: closing a workbook.
namespace Microsoft.Office.Interop.Excel
{
    public interface _Workbook
    {
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }
}
