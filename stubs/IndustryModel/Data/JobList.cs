// Stand-in for the Industry Model's Autodesk.Map.IM.Data.JobList: the jobs of a document
// (TBConnection.Jobs), the rows of the TB_JOB table, each job one object for the connection's life,
// and the job the user works in (job 1, the live data, until another is selected; none in a document
// without jobs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public partial class JobList : IEnumerable<Jobs3.Job>
    {
        private readonly TBConnection connection;
        private readonly Dictionary<long, Jobs3.Job> jobs = new Dictionary<long, Jobs3.Job>();
        private Jobs3.Job selected;

        internal JobList(TBConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>Whether queries see the rows that jobs deleted.</summary>
        public bool ShowDeletedRows { get; set; }

        /// <summary>The job the user works in.</summary>
        public Jobs3.Job Selected
        {
            get => selected ?? (selected = this[1]);
            set
            {
                selected = value;
                if (value != null)
                {
                    connection.OnJobSelected(value.ID);
                }
            }
        }

        /// <summary>Makes the job the selected one; false for no job.</summary>
        public bool SetSelectedJob(Jobs3.Job job)
        {
            if (job == null)
            {
                return false;
            }
            Selected = job;
            return true;
        }

        /// <summary>The job with that ID, or null.</summary>
        public Jobs3.Job this[long id] => Read().FirstOrDefault(j => j.ID == id);

        public bool Contains(long id) => this[id] != null;

        /// <summary>The job that holds the live data (job 1), or null in a document without jobs.</summary>
        public Jobs3.Job MaintenanceJob => this[1];

        public void SetSelectedJob(long jobId) => Selected = this[jobId];

        /// <summary>Recompiles the server's job package after TB_JOB changed; a file document has none.</summary>
        public void ReCompileJobPackage()
        {
        }

        /// <summary>Adds the attribute as a column of TB_JOB unless it is there; false when it was.</summary>
        public bool TryRegisterAdditionalAttribute(MetaData.FieldAttribute attribute)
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

        private List<Jobs3.Job> Read()
        {
            var result = new List<Jobs3.Job>();
            if (!connection.ExistsTable("TB_JOB"))
            {
                return result;
            }
            using (var command = new SqliteCommand("SELECT ID, NAME, COMMENTARY FROM TB_JOB ORDER BY ID", connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var id = Convert.ToInt64(reader.GetValue(0));
                    if (!jobs.TryGetValue(id, out var job))
                    {
                        jobs[id] = job = new Jobs3.Job(connection, id);
                    }
                    job.Name = reader.IsDBNull(1) ? null : Convert.ToString(reader.GetValue(1));
                    job.Commentary = reader.IsDBNull(2) ? null : Convert.ToString(reader.GetValue(2));
                    result.Add(job);
                }
            }
            return result;
        }

        public IEnumerator<Jobs3.Job> GetEnumerator() => Read().GetEnumerator();

        /// <summary>The jobs not (yet) in a final state.</summary>
        public IEnumerable<Jobs3.Job> GetJobsNotInFinalState() => Read().Where(j => !j.IsInFinalState).ToList();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
