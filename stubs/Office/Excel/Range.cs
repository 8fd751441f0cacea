// Stand-in for Excel's Microsoft.Office.Interop.Excel.Range: cells of a sheet, by row and column
// (from 1); a cell never written is null.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        private readonly Dictionary<Tuple<int, int>, object> cells = new Dictionary<Tuple<int, int>, object>();

        public object this[object RowIndex, object ColumnIndex]
        {
            get => cells.TryGetValue(Tuple.Create((int)RowIndex, (int)ColumnIndex), out var value) ? value : null;
            set => cells[Tuple.Create((int)RowIndex, (int)ColumnIndex)] = value;
        }

        /// <summary>Fits the column widths to the contents; the stand-in's files keep no widths.</summary>
        public object AutoFit() => true;

        internal int RowCount => cells.Keys.Select(k => k.Item1).DefaultIfEmpty(0).Max();

        internal int ColumnCount => cells.Keys.Select(k => k.Item2).DefaultIfEmpty(0).Max();
    }
}
