/*
 * Key for a table within its topic: both names are required, equality compares both with an
 * invariant-culture string comparison, and the hash combines both, so instances can serve as keys
 * in dictionaries and sets.
 */
using System;

namespace BELDERIX.IM.CH.InterlisImport.ILI
{
    /// <summary>
    /// The name of a table together with its topic ("Topic.Table"); compares by both names.
    /// </summary>
    public class FullTableName : IEquatable<FullTableName>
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
            // A null argument is never equal; Equals(object) also reaches this with null when obj
            // is not a FullTableName.
            if (ReferenceEquals(other, null))
                return false;
            return string.Equals(topic, other.topic, StringComparison.InvariantCulture)
                && string.Equals(table, other.table, StringComparison.InvariantCulture);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as FullTableName);
        }

        public override int GetHashCode()
        {
            // Combines the two hashes as topic * 31 + table, so swapping topic and table usually
            // gives a different hash.
            return topic.GetHashCode() * 31 + table.GetHashCode();
        }

        public override string ToString()
        {
            // Dotted form, e.g. topic Roads and table Axis give "Roads.Axis".
            return topic + "." + table;
        }
    }
}
