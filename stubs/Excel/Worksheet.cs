// Stand-in for LateBindingApi.Excel.Worksheet: a sheet whose cells hold values and formats.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LateBindingApi.Excel
{
    public class Worksheet
    {
        public Worksheet()
        {
            Cells = new Range(this, 1, 1, int.MaxValue, int.MaxValue);
        }

        public string Name { get; set; }

        /// <summary>All cells of the sheet.</summary>
        public Range Cells { get; }

        /// <summary>The values set, by row and column.</summary>
        internal SortedDictionary<(int Row, int Column), object> Values { get; } = new SortedDictionary<(int Row, int Column), object>();

        public Range get_Range(Range from, Range to) =>
            new Range(this, from.Row, from.Column, to.Row, to.Column);

        /// <summary>The sheet's name and its filled cells, one row a line, cells separated by tabs.</summary>
        public string ToText()
        {
            var text = new StringBuilder().AppendLine($"[{Name}]");
            foreach (var row in Values.GroupBy(v => v.Key.Row))
            {
                var last = row.Max(v => v.Key.Column);
                text.AppendLine(string.Join("\t", Enumerable.Range(1, last).Select(c => Values.TryGetValue((row.Key, c), out var value) ? value?.ToString() : string.Empty)));
            }
            return text.ToString();
        }
    }
}
