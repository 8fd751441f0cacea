// Stand-in for the Industry Model's topics of a document (TBConnection.Topics): the rows of the
// TB_TOPIC table (ID, NAME, CAPTION, and PARENT_ID where the table has it); none when the document has
// no such table.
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

        /// <summary>The topic of that ID, or null.</summary>
        public Topic this[long id] => this.FirstOrDefault(t => t.ID == id);

        public bool Contains(string name) => this[name] != null;

        /// <summary>Stores a new topic (the table is created when the document has none); the topic gets its ID.</summary>
        public void Add(Topic topic)
        {
            using (var command = new SqliteCommand("CREATE TABLE IF NOT EXISTS TB_TOPIC (ID INTEGER PRIMARY KEY, NAME TEXT, CAPTION TEXT, PARENT_ID INTEGER)", connection.Database))
            {
                command.ExecuteNonQuery();
            }
            using (var command = new SqliteCommand(HasParentColumn()
                ? "INSERT INTO TB_TOPIC (NAME, CAPTION, PARENT_ID) VALUES (@name, @caption, @parent)"
                : "INSERT INTO TB_TOPIC (NAME, CAPTION) VALUES (@name, @caption)", connection.Database))
            {
                command.Parameters.AddWithValue("@name", topic.Name);
                command.Parameters.AddWithValue("@caption", topic.Caption);
                command.Parameters.AddWithValue("@parent", topic.ParentTopicID);
                command.ExecuteNonQuery();
            }
            using (var command = new SqliteCommand("SELECT last_insert_rowid()", connection.Database))
            {
                topic.ID = (long)command.ExecuteScalar();
            }
            connection.TopicCache[topic.ID] = topic;
        }

        /// <summary>Deletes the topic's row.</summary>
        public void Delete(Topic topic)
        {
            using (var command = new SqliteCommand("DELETE FROM TB_TOPIC WHERE ID = @id", connection.Database))
            {
                command.Parameters.AddWithValue("@id", topic.ID);
                command.ExecuteNonQuery();
            }
            connection.TopicCache.Remove(topic.ID);
        }

        private bool HasParentColumn()
        {
            using (var command = new SqliteCommand("SELECT COUNT(*) FROM pragma_table_info('TB_TOPIC') WHERE name = 'PARENT_ID'", connection.Database))
            {
                return (long)command.ExecuteScalar() > 0;
            }
        }

        public IEnumerator<Topic> GetEnumerator()
        {
            var topics = new List<Topic>();
            if (connection.ExistsTable("TB_TOPIC"))
            {
                var parent = HasParentColumn() ? "PARENT_ID" : "0";
                using (var command = new SqliteCommand($"SELECT ID, NAME, CAPTION, {parent} FROM TB_TOPIC ORDER BY ID", connection.Database))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var id = reader.GetInt64(0);
                        if (!connection.TopicCache.TryGetValue(id, out var topic))
                        {
                            connection.TopicCache[id] = topic = new Topic(connection, id, reader.GetString(1), reader.IsDBNull(2) ? null : reader.GetString(2))
                            {
                                ParentTopicID = reader.IsDBNull(3) ? 0 : System.Convert.ToInt64(reader.GetValue(3)),
                            };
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
