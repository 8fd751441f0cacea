// Stand-in for LateBindingApi.Excel.Enums.XlBorderWeight (Excel's values).
namespace LateBindingApi.Excel.Enums
{
    public enum XlBorderWeight
    {
        xlHairline = 1,
        xlThin = 2,
        xlMedium = -4138,
    }
}
