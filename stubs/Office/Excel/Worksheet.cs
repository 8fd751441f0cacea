// Stand-in for Excel's Microsoft.Office.Interop.Excel.Worksheet: a sheet of a workbook and its cells.
namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet
    {
        internal Worksheet(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public Range Cells { get; } = new Range();

        /// <summary>The sheet's columns (the same cells).</summary>
        public Range Columns => Cells;

        internal int RowCount => Cells.RowCount;

        internal int ColumnCount => Cells.ColumnCount;
    }
}
