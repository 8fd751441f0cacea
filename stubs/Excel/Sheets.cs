// Stand-in for LateBindingApi.Excel.Sheets: the sheets of a workbook, counted from 1 as in Excel.
using System.Collections;
using System.Collections.Generic;

namespace LateBindingApi.Excel
{
    public class Sheets : IEnumerable<Worksheet>
    {
        private readonly List<Worksheet> sheets = new List<Worksheet> { new Worksheet { Name = "Sheet1" } };

        public Worksheet this[int index] => sheets[index - 1];

        public IEnumerator<Worksheet> GetEnumerator() => sheets.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
