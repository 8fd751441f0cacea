using Autodesk.Map.IM.Collections.Generic;
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisImport.Filter
{
    /// <summary>
    /// The filter is used to filter the tables that should be imported. If a table in a specific topic is
    /// excluded by the filter, it will not be imported
    /// </summary>
    public class Filter
    {
        /// <summary>
        /// Keyed by topic name, each key holding a set of table names, so excluding the same table
        /// twice stores it once.
        /// </summary>
        private MultiHashMap<string, string, Autodesk.Map.IM.Collections.Generic.HashSet<string>> exclusionSet = new MultiHashMap<string, string, Autodesk.Map.IM.Collections.Generic.HashSet<string>>(ContainerManipulators.HashSetManipulator<string>.Instance);

        /// <summary>
        /// Exclude the tables provided for the given topic from re-created
        /// </summary>
        /// <param name="topicName"></param>
        /// <param name="tableNames"></param>
        public void ExcludeTables(string topicName, ICollection<string> tableNames)
        {
            // A null topic is stored under the empty topic name, so callers passing null and
            // callers passing empty share one bucket.
            if (topicName == null) topicName = string.Empty;
            if (tableNames == null) throw new ArgumentNullException("tableNames");

            exclusionSet.PutValues(topicName, tableNames);
        }

        /// <summary>
        /// Exclude the provided table from re-created
        /// </summary>
        /// <param name="topicName"></param>
        /// <param name="tableName"></param>
        public void ExcludeTable(string topicName, string tableName)
        {
            if (topicName == null) topicName = string.Empty;
            if (tableName == null) throw new ArgumentNullException("tableName");

            exclusionSet.PutValue(topicName, tableName);
        }

        /// <summary>
        /// Indicates whether the given table should be re-created or not.
        /// </summary>
        /// <param name="topicName"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public bool Passes(string topicName, string tableName)
        {
            // No null mapping happens here, so a table excluded with a null topic only matches
            // when asked with the empty topic name.
            return !exclusionSet.ContainsValue(topicName, tableName);
        }

        /// <summary>
        /// Removes all entries.
        /// </summary>
        public void Reset()
        {
            // Every topic and its tables are dropped, after which every table passes again.
            exclusionSet.Clear();
        }
    }
}
