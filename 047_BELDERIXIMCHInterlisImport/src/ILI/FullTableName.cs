using System;

namespace BELDERIX.IM.CH.InterlisImport.ILI
{
    /// <summary>
    /// The name of a table together with its topic ("Topic.Table"); compares by both names.
    /// </summary>
    public struct FullTableName : IEquatable<FullTableName>
    {
        private readonly string topic;
        private readonly string table;

        public FullTableName(string topic, string table)
        {
            if (topic == null)
                throw new ArgumentNullException("topic");
            if (table == null)
                throw new ArgumentNullException("table");
            this.topic = topic;
            this.table = table;
        }

        public string Topic
        {
            get { return topic; }
        }

        public string Table
        {
            get { return table; }
        }

        public bool Equals(FullTableName other)
        {
            return string.Equals(topic, other.topic, StringComparison.InvariantCulture)
                && string.Equals(table, other.table, StringComparison.InvariantCulture);
        }

        public override bool Equals(object obj)
        {
            return obj is FullTableName && Equals((FullTableName)obj);
        }

        public override int GetHashCode()
        {
            return (topic == null ? 0 : topic.GetHashCode()) * 31 + (table == null ? 0 : table.GetHashCode());
        }

        public override string ToString()
        {
            return topic + "." + table;
        }
    }
}
