// Stand-in for LateBindingApi.Excel.Workbook: a workbook with its sheets.
namespace LateBindingApi.Excel
{
    public class Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();
    }
}
