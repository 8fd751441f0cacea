// Stand-in for LateBindingApi.Excel.Enums.XlBordersIndex (Excel's values).
namespace LateBindingApi.Excel.Enums
{
    public enum XlBordersIndex
    {
        xlEdgeLeft = 7,
        xlEdgeTop = 8,
        xlEdgeBottom = 9,
        xlEdgeRight = 10,
    }
}
