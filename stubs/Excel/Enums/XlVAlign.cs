// Stand-in for LateBindingApi.Excel.Enums.XlVAlign (Excel's values).
namespace LateBindingApi.Excel.Enums
{
    public enum XlVAlign
    {
        xlVAlignCenter = -4108,
    }
}
