// Stand-in for LateBindingApi.Excel.Enums.XlHAlign (Excel's values).
namespace LateBindingApi.Excel.Enums
{
    public enum XlHAlign
    {
        xlHAlignCenter = -4108,
        xlHAlignRight = -4152,
    }
}
