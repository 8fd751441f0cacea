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
    }
}
