// Stand-in for the Industry Model's job list of a document: the jobs of TB_JOB and the one selected to work in.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Jobs3
{

    public class JobList
    {
        private readonly TBConnection connection;
        private long selectedId;

        internal JobList(TBConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>The jobs, read from TB_JOB.</summary>
        public List<Job> Items
        {
            get
            {
                var jobs = new List<Job>();
                if (!connection.ExistsTable("TB_JOB"))
                {
                    return jobs;
                }
                using (var command = new SqliteCommand("SELECT ID, NAME, COMMENTARY FROM TB_JOB ORDER BY ID", connection.Database))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        jobs.Add(new Job(connection, System.Convert.ToInt64(reader.GetValue(0)), reader.IsDBNull(1) ? null : reader.GetString(1), reader.IsDBNull(2) ? null : reader.GetString(2)));
                    }
                }
                return jobs;
            }
        }

        /// <summary>The selected job (the live job, ID 1, until another is selected), or null.</summary>
        public Job Selected => Items.Find(j => j.ID == (selectedId == 0 ? 1 : selectedId));

        public void SetSelectedJob(long jobId) => selectedId = jobId;

    public void SetSelectedJob(Job job) => selectedId = job.ID;

    /// <summary>Whether the features deleted in the job are read too (the stand-in's tables keep every row, so reads are the same).</summary>
    public bool ShowDeletedRows { get; set; }

    public bool Contains(long jobId) => Items.Exists(j => j.ID == jobId);

    public Job this[long jobId] => Items.Find(j => j.ID == jobId);

    public Job this[string name] => Items.Find(j => j.Name == name);

    /// <summary>Adds the attribute as a column of TB_JOB unless it is there; false when it was.</summary>
    public bool TryRegisterAdditionalAttribute(FieldAttribute attribute)
    {
        if (!connection.ExistsTable("TB_JOB") || new FeatureClass(connection, "TB_JOB").Attributes.Contains(attribute.Name))
        {
            return false;
        }
        var type = attribute.Type == typeof(string) ? "TEXT" : attribute.Type == typeof(double) ? "REAL" : "INTEGER";
        using (var command = new SqliteCommand($"ALTER TABLE TB_JOB ADD COLUMN \"{attribute.Name}\" {type}", connection.Database))
        {
            command.ExecuteNonQuery();
        }
        return true;
    }
    }
}
