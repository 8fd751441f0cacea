// Stand-in for LateBindingApi.Excel.Borders: the borders of a range, by edge.
using System.Collections.Generic;

namespace LateBindingApi.Excel
{
    public class Borders
    {
        private readonly Dictionary<Enums.XlBordersIndex, Border> borders = new Dictionary<Enums.XlBordersIndex, Border>();

        public Border this[Enums.XlBordersIndex index] => borders.TryGetValue(index, out var border) ? border : borders[index] = new Border();
    }
}
