// Stand-in for Excel's Microsoft.Office.Interop.Excel.Sheets: the sheets of a workbook, by position
// (from 1) or by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class Sheets : IEnumerable
    {
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        public object this[object index] => index is int position ? sheets[position - 1]
            : sheets.FirstOrDefault(s => s.Name == (string)index) ?? throw new ArgumentException($"The workbook has no sheet {index}.");

        public int Count => sheets.Count;

        internal void Add(Worksheet sheet) => sheets.Add(sheet);

        public IEnumerator GetEnumerator() => sheets.GetEnumerator();
    }
}
