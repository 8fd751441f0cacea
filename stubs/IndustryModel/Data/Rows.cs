// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Rows: a list of rows of a table.
using System.Collections;

namespace Autodesk.Map.IM.Data
{
    public abstract class Rows : IEnumerable
    {
        public abstract int Count { get; }

        /// <summary>The row at that place of the list.</summary>
        public virtual Row this[int index]
        {
            get
            {
                var rows = GetRows();
                for (var i = 0; i <= index; i++)
                {
                    if (!rows.MoveNext())
                        throw new System.ArgumentOutOfRangeException(nameof(index));
                }
                return (Row)rows.Current;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetRows();

        /// <summary>The rows, in order.</summary>
        protected abstract IEnumerator GetRows();
    }
}
