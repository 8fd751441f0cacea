// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Rows: a list of rows of a table.
using System.Collections;

namespace Autodesk.Map.IM.Data
{
    public abstract class Rows : IEnumerable
    {
        public abstract int Count { get; }

        /// <summary>The row at the index (in the order the rows are listed).</summary>
        public Row this[int index] => System.Linq.Enumerable.ElementAt(System.Linq.Enumerable.Cast<Row>(this), index);

        IEnumerator IEnumerable.GetEnumerator() => GetRows();

        /// <summary>The rows, in order.</summary>
        protected abstract IEnumerator GetRows();
    }
}
