// Stand-in for LateBindingApi.Excel.Range: a rectangle of cells of a sheet. Its value is the value
// of its first cell; formats are kept but change nothing the stand-in shows.
namespace LateBindingApi.Excel
{
    public class Range
    {
        private readonly Worksheet sheet;

        internal Range(Worksheet sheet, int row, int column, int lastRow, int lastColumn)
        {
            this.sheet = sheet;
            Row = row;
            Column = column;
            LastRow = lastRow;
            LastColumn = lastColumn;
        }

        public int Row { get; }

        public int Column { get; }

        internal int LastRow { get; }

        internal int LastColumn { get; }

        /// <summary>The cell at a row and column counted from 1 within this range.</summary>
        public Range get_Item(int row, int column) =>
            new Range(sheet, Row + row - 1, Column + column - 1, Row + row - 1, Column + column - 1);

        public Range get_Range(Range from, Range to) => sheet.get_Range(from, to);

        public object Value
        {
            get => sheet.Values.TryGetValue((Row, Column), out var value) ? value : null;
            set => sheet.Values[(Row, Column)] = value;
        }

        public Font Font { get; } = new Font();

        public Borders Borders { get; } = new Borders();

        public Enums.XlHAlign HorizontalAlignment { get; set; }

        public Enums.XlVAlign VerticalAlignment { get; set; }

        public double RowHeight { get; set; }

        public double ColumnWidth { get; set; }

        public bool WrapText { get; set; }

        public bool MergeCells { get; set; }

        public void BorderAround(Enums.XlLineStyle lineStyle, Enums.XlBorderWeight weight)
        {
            foreach (var index in new[] { Enums.XlBordersIndex.xlEdgeTop, Enums.XlBordersIndex.xlEdgeBottom, Enums.XlBordersIndex.xlEdgeLeft, Enums.XlBordersIndex.xlEdgeRight })
            {
                Borders[index].LineStyle = lineStyle;
                Borders[index].Weight = (int)weight;
            }
        }
    }
}
