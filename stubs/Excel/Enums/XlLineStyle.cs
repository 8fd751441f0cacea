// Stand-in for LateBindingApi.Excel.Enums.XlLineStyle (Excel's values).
namespace LateBindingApi.Excel.Enums
{
    public enum XlLineStyle
    {
        xlContinuous = 1,
    }
}
