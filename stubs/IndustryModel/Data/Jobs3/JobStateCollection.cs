// Stand-in for the Industry Model's job states of a document (TBConnection.JobStates): the rows of
// the TB_JOB_STATE table, read once per connection so that a state is the same object everywhere.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Jobs3
{
    public class JobStateCollection : IEnumerable<JobState>
    {
        private readonly List<JobState> states = new List<JobState>();
        private readonly TBConnection connection;

        internal JobStateCollection(TBConnection connection)
        {
            this.connection = connection;
            if (!connection.ExistsTable("TB_JOB_STATE"))
            {
                return;
            }
            using (var command = new SqliteCommand("SELECT * FROM TB_JOB_STATE ORDER BY ID", connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    states.Add(new JobState(Convert.ToInt64(reader["ID"]), reader["NAME"] as string, Flag(reader, "DELETE_STATE"), Flag(reader, "FINAL_STATE")));
                }
            }
        }

        private static bool Flag(SqliteDataReader reader, string column)
        {
            for (var i = 0; i < reader.FieldCount; i++)
            {
                if (string.Equals(reader.GetName(i), column, StringComparison.OrdinalIgnoreCase))
                {
                    return !reader.IsDBNull(i) && Convert.ToInt64(reader.GetValue(i)) == 1;
                }
            }
            return false;
        }

        /// <summary>The state with that ID, or null.</summary>
        public JobState this[long id] => states.FirstOrDefault(s => s.ID == id);

        /// <summary>The state of that name, or null.</summary>
        public JobState this[string name] => states.FirstOrDefault(s => s.Name == name);

        /// <summary>Writes the state's name to its row of TB_JOB_STATE.</summary>
        public void Update(JobState state)
        {
            using (var command = new SqliteCommand("UPDATE TB_JOB_STATE SET NAME = @name WHERE ID = @id", connection.Database))
            {
                command.Parameters.AddWithValue("@name", state.Name);
                command.Parameters.AddWithValue("@id", state.ID);
                command.ExecuteNonQuery();
            }
        }

        public IEnumerator<JobState> GetEnumerator() => states.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
