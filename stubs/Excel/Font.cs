// Stand-in for LateBindingApi.Excel.Font: the font of a range.
namespace LateBindingApi.Excel
{
    public class Font
    {
        public bool Bold { get; set; }

        public double Size { get; set; }
    }
}
