// Stand-in for the Industry Model's topics of a document (TBConnection.Topics): the rows of the
// TB_TOPIC table (ID, NAME, CAPTION); none when the document has no such table.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public class TopicCollection : IEnumerable<Topic>
    {
        private readonly TBConnection connection;

        internal TopicCollection(TBConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>The topic of that name, or null.</summary>
        public Topic this[string name] => this.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));

        public bool Contains(string name) => this[name] != null;

        public IEnumerator<Topic> GetEnumerator()
        {
            var topics = new List<Topic>();
            if (connection.ExistsTable("TB_TOPIC"))
            {
                using (var command = new SqliteCommand("SELECT ID, NAME, CAPTION FROM TB_TOPIC ORDER BY ID", connection.Database))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var id = reader.GetInt64(0);
                        if (!connection.TopicCache.TryGetValue(id, out var topic))
                        {
                            connection.TopicCache[id] = topic = new Topic(connection, id, reader.GetString(1), reader.IsDBNull(2) ? null : reader.GetString(2));
                        }
                        topics.Add(topic);
                    }
                }
            }
            return topics.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
