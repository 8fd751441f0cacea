// Stand-in for the Industry Model's Jobs3 Job: one job, a row of TB_JOB (ID, NAME, COMMENTARY); its topics' states come from TB_JOB_TOPIC (ID_JOB, TOPIC_NAME, ID_JOB_STATE) and its perimeters from TB_JOB_PERIMETER (ID, ID_JOB, PERIMETER_TYPE, GEOM as WKT).
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Jobs3
{

    public class Job
    {
        internal Job(TBConnection connection, long id, string name, string commentary)
        {
            Connection = connection;
            ID = id;
            Name = name;
            Commentary = commentary;
        }

        public TBConnection Connection { get; }

        public long ID { get; }

        public string Name { get; set; }

        public string Commentary { get; set; }

        /// <summary>The job list the job belongs to.</summary>
    public JobList Collection => Connection.Jobs;

    /// <summary>Reads the additional attributes as the list registered them (the stand-in reads TB_JOB directly).</summary>
    public void UseMetaDataInfoOf(JobList jobList)
    {
    }

    /// <summary>The value of an additional attribute (a column of TB_JOB).</summary>
    public T GetExtendedValue<T>(string name)
    {
        if (!new FeatureClass(Connection, "TB_JOB").Attributes.Contains(name))
        {
            throw new System.ArgumentOutOfRangeException(nameof(name));
        }
        using (var command = new SqliteCommand($"SELECT \"{name}\" FROM TB_JOB WHERE ID = @id", Connection.Database))
        {
            command.Parameters.AddWithValue("@id", ID);
            var value = command.ExecuteScalar();
            return value == null || value is System.DBNull ? default(T) : (T)System.Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public void SetExtendedValue(string name, object value)
    {
        if (!new FeatureClass(Connection, "TB_JOB").Attributes.Contains(name))
        {
            throw new System.ArgumentOutOfRangeException(nameof(name));
        }
        using (var command = new SqliteCommand($"UPDATE TB_JOB SET \"{name}\" = @value WHERE ID = @id", Connection.Database))
        {
            command.Parameters.AddWithValue("@id", ID);
            command.Parameters.AddWithValue("@value", value is bool flag ? (flag ? 1 : 0) : value);
            command.ExecuteNonQuery();
        }
    }

    /// <summary>The job's topics with their current job states.</summary>
        public List<JobTopic> JobTopics
        {
            get
            {
                var topics = new List<JobTopic>();
                if (!Connection.ExistsTable("TB_JOB_TOPIC"))
                {
                    return topics;
                }
                using (var command = new SqliteCommand("SELECT TOPIC_NAME, ID_JOB_STATE FROM TB_JOB_TOPIC WHERE ID_JOB = @id", Connection.Database))
                {
                    command.Parameters.AddWithValue("@id", ID);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            topics.Add(new JobTopic(new Topic(0, reader.GetString(0), null), System.Convert.ToInt64(reader.GetValue(1))));
                        }
                    }
                }
                return topics;
            }
        }

        /// <summary>The job's perimeter of that type, or null when it has none.</summary>
        public JobPerimeter GetJobPerimeter(PerimeterType type)
        {
            if (!Connection.ExistsTable("TB_JOB_PERIMETER"))
            {
                return null;
            }
            using (var command = new SqliteCommand("SELECT ID, GEOM FROM TB_JOB_PERIMETER WHERE ID_JOB = @id AND (PERIMETER_TYPE = @type OR @type = @any) ORDER BY ID LIMIT 1", Connection.Database))
            {
                command.Parameters.AddWithValue("@id", ID);
                command.Parameters.AddWithValue("@type", (int)type);
                command.Parameters.AddWithValue("@any", (int)PerimeterType.AnyInteract);
                using (var reader = command.ExecuteReader())
                {
                    return reader.Read() ? new JobPerimeter(System.Convert.ToInt64(reader.GetValue(0)), reader.IsDBNull(1) ? null : Graphic.Geometry.FromWkt(reader.GetString(1))) : null;
                }
            }
        }
    }
}
