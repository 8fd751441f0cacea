// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Jobs3.Job: a job of the document, a row of
// the TB_JOB table (ID, NAME, COMMENTARY) with its topics and perimeters.
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Jobs3
{
    public partial class Job
    {
        private readonly TBConnection connection;

        internal Job(TBConnection connection, long id)
        {
            this.connection = connection;
            ID = id;
        }

        /// <summary>A job of that ID that the document's tables do not hold (no topics, no perimeters).</summary>
        public Job(long id)
            : this(null, id)
        {
        }

        public long ID { get; internal set; }

        internal TBConnection Connection => connection;

        public string Name { get; set; }

        public string Commentary { get; set; }

        /// <summary>Writes the job's name and commentary back.</summary>
        public void Update()
        {
            using (var command = new SqliteCommand("UPDATE TB_JOB SET NAME = @name, COMMENTARY = @commentary WHERE ID = @id", connection.Database))
            {
                command.Parameters.AddWithValue("@name", Name);
                command.Parameters.AddWithValue("@commentary", Commentary);
                command.Parameters.AddWithValue("@id", ID);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>Computes the job's perimeter from the features it changed; the stand-in keeps no job versions, so a new job has none to compute.</summary>
        public void SetJobPerimeter()
        {
        }

        /// <summary>Leases the job for that time (server documents); a file document's jobs need no lease.</summary>
        public void Lease(TimeSpan leaseTime)
        {
        }

        /// <summary>The job list the job belongs to.</summary>
        public JobList Collection => connection.Jobs;

        /// <summary>Reads the additional attributes as the list registered them (the stand-in reads TB_JOB directly).</summary>
        public void UseMetaDataInfoOf(JobList jobList)
        {
        }

        /// <summary>The value of an additional attribute (a column of TB_JOB).</summary>
        public T GetExtendedValue<T>(string name)
        {
            if (!new FeatureClass(connection, "TB_JOB").Attributes.Contains(name))
            {
                throw new ArgumentOutOfRangeException(nameof(name));
            }
            using (var command = new SqliteCommand($"SELECT \"{name}\" FROM TB_JOB WHERE ID = @id", connection.Database))
            {
                command.Parameters.AddWithValue("@id", ID);
                var value = command.ExecuteScalar();
                return value == null || value is DBNull ? default(T) : (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        public void SetExtendedValue(string name, object value)
        {
            if (!new FeatureClass(connection, "TB_JOB").Attributes.Contains(name))
            {
                throw new ArgumentOutOfRangeException(nameof(name));
            }
            if (ID == 0)
            {
                // A new job keeps the value until JobList.AddJob writes it.
                PendingExtendedValues[name] = value;
                return;
            }
            using (var command = new SqliteCommand($"UPDATE TB_JOB SET \"{name}\" = @value WHERE ID = @id", connection.Database))
            {
                command.Parameters.AddWithValue("@id", ID);
                command.Parameters.AddWithValue("@value", value is bool flag ? (flag ? 1 : 0) : value);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>The additional attribute values given to the job before it was stored.</summary>
        internal Dictionary<string, object> PendingExtendedValues { get; } = new Dictionary<string, object>();

        /// <summary>The topics of the job with their current states.</summary>
        public List<JobTopic> JobTopics
        {
            get
            {
                var topics = new List<JobTopic>();
                if (connection == null || !connection.ExistsTable("TB_JOB_TOPIC"))
                {
                    return topics;
                }
                var hasStates = connection.ExistsTable("TB_JOB_TOPIC_STATE");
                var sql = "SELECT t.ID, t.TOPIC_ID, " + (hasStates ? "(SELECT s.JOB_STATE_ID FROM TB_JOB_TOPIC_STATE s WHERE s.JOB_TOPIC_ID = t.ID ORDER BY s.ROWID DESC LIMIT 1)" : "NULL")
                          + " FROM TB_JOB_TOPIC t WHERE t.JOB_ID = @job ORDER BY t.ID";
                using (var command = new SqliteCommand(sql, connection.Database))
                {
                    command.Parameters.AddWithValue("@job", ID);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var topicId = Convert.ToInt64(reader.GetValue(1));
                            var state = reader.IsDBNull(2) ? null : connection.JobStates[Convert.ToInt64(reader.GetValue(2))];
                            topics.Add(new JobTopic(Convert.ToInt64(reader.GetValue(0)), connection.Topics.FirstOrDefault(t => t.ID == topicId), state) { Job = this });
                        }
                    }
                }
                return topics;
            }
        }

        /// <summary>Whether the user may select the job: any job the document holds (the stand-in keeps no job owners, as SetSelectedJob).</summary>
        public bool CanBeSelectedByCurrentUser => connection != null;

        /// <summary>Whether every topic of the job is in a final state.</summary>
        public bool IsInFinalState
        {
            get
            {
                var topics = JobTopics;
                return topics.Count > 0 && topics.All(t => t.CurrentJobState != null && t.CurrentJobState.FinalState);
            }
        }

        /// <summary>The job's perimeter of that kind, or null.</summary>
        public JobPerimeter GetJobPerimeter(PerimeterType type)
        {
            if (connection == null || !connection.ExistsTable("TB_JOB_PERIMETER"))
            {
                return null;
            }
            using (var command = new SqliteCommand("SELECT ID, GEOM FROM TB_JOB_PERIMETER WHERE JOB_ID = @job AND PERIMETER_TYPE = @type", connection.Database))
            {
                command.Parameters.AddWithValue("@job", ID);
                command.Parameters.AddWithValue("@type", (int)type);
                using (var reader = command.ExecuteReader())
                {
                    return reader.Read() ? new JobPerimeter(Convert.ToInt64(reader.GetValue(0)), reader.IsDBNull(1) ? null : Graphic.Geometry.FromWkt(reader.GetString(1))) : null;
                }
            }
        }

        /// <summary>All perimeters of the job (TB_JOB_PERIMETER rows, TOPOLOGY_ID where the table has it).</summary>
        public List<JobPerimeter> GetJobPerimeters()
        {
            var perimeters = new List<JobPerimeter>();
            if (connection == null || !connection.ExistsTable("TB_JOB_PERIMETER"))
            {
                return perimeters;
            }
            using (var command = new SqliteCommand("SELECT * FROM TB_JOB_PERIMETER WHERE JOB_ID = @job ORDER BY ID", connection.Database))
            {
                command.Parameters.AddWithValue("@job", ID);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var geometry = reader["GEOM"] is string wkt ? Graphic.Geometry.FromWkt(wkt) : null;
                        var perimeter = new JobPerimeter(Convert.ToInt64(reader["ID"]), geometry);
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            if (reader.GetName(i).Equals("TOPOLOGY_ID", StringComparison.OrdinalIgnoreCase) && !reader.IsDBNull(i))
                            {
                                perimeter.TopologyID = Convert.ToInt64(reader.GetValue(i));
                            }
                        }
                        perimeters.Add(perimeter);
                    }
                }
            }
            return perimeters;
        }

        public override string ToString() => Name;
    }
}
