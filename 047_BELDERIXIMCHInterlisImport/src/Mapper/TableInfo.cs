/*
 * Identifies a table by its chains of parent tables and topics, and orders and compares tables by
 * that full path. GetPath stacks the names so that popping yields the outermost topic first and
 * this table last. CompareTo walks two such stacks in step, and Equals means a comparison of zero.
 */
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
    public class TableInfo : IComparable<TableInfo>, IEquatable<TableInfo>
    {
        private TopicInfo parentTopic;
        private TableInfo parentTable;
        private ITable table;

        public TableInfo(TopicInfo parentTopic, TableInfo parentTable, ITable table)
        {
            if (table == null)
                throw new ArgumentNullException("table");

            this.parentTopic = parentTopic;
            this.parentTable = parentTable;
            this.table = table;
        }

        public TopicInfo ParentTopic
        {
            get { return parentTopic; }
        }

        public TableInfo ParentTable
        {
            get { return parentTable; }
        }

        public ITable Table
        {
            get { return table; }
        }

        public int CompareTo(TableInfo other)
        {
            if (other == null)
                return -1;

            var thisPath = GetPath();
            var otherPath = other.GetPath();
            // Example: path T/A against T/A/B pops T and A as equal, then this path runs out while
            // the other does not, so the result is -1. The longer path, compared the other way,
            // reaches the return 1 after the loop.
            do
            {
                var comparison = StringComparer.InvariantCulture.Compare(thisPath.Pop(), otherPath.Pop());
                if (comparison != 0)
                    return comparison;
                if (thisPath.Count == 0)
                    return (otherPath.Count == 0) ? 0 : -1;
            }
            while (otherPath.Count > 0);
            return 1;
        }

        public bool Equals(TableInfo other)
        {
            return (CompareTo(other) == 0);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as TableInfo);
        }

        public override int GetHashCode()
        {
            // Only the table's own name is hashed, so tables with the same name under different
            // parents share a hash code.
            return table.Name.GetHashCode();
        }

        private Stack<string> GetPath()
        {
            var path = new Stack<string>();
            // The table itself is pushed before its parent tables, so it is popped last.
            TableInfo currentTable = this;
            do
            {
                path.Push(currentTable.table.Name);
                currentTable = currentTable.parentTable;
            } while (currentTable != null);

            for (var parentTopic = this.parentTopic; parentTopic != null; parentTopic = parentTopic.Parent)
                path.Push(parentTopic.Topic.Name);
            return path;
        }
    }
}
