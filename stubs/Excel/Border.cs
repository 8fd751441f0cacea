// Stand-in for LateBindingApi.Excel.Border: one edge of a range.
namespace LateBindingApi.Excel
{
    public class Border
    {
        public int Weight { get; set; }

        public Enums.XlLineStyle LineStyle { get; set; }
    }
}
