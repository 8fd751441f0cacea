// Stand-in for the rows a DBTable answers (a Rows of a list).
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data
{
    internal class RowList : Rows
    {
        private readonly List<Row> rows;

        internal RowList(List<Row> rows)
        {
            this.rows = rows;
        }

        public override int Count => rows.Count;

        public override Row this[int index] => rows[index];

        protected override IEnumerator GetRows() => rows.GetEnumerator();
    }
}
